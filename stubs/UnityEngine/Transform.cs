// Stands in for the Unity engine: UnityEngine.Transform and RectTransform. Positions are kept as
// set; a child's world position is its parent's plus its local one (parent rotation/scale ignored).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos, localScl = Vector3.one;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector2 size;

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            for (var a = p; a != null; a = a.parentT) if (a == this) return;
            EngineHost.SendToHierarchy(this, "OnBeforeTransformParentChanged");
            bool wasActive = owner.activeInHierarchy;
            Vector3 pos = position; Quaternion rot = rotation;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            EngineHost.SendToHierarchy(this, "OnTransformParentChanged");
            if (owner.activeSelf && wasActive != owner.activeInHierarchy) EngineHost.ActivationChanged(owner, !wasActive);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index)
        {
            // On a placeholder, asking for a missing index makes blank children up to that index,
            // whereas Unity throws.
            if (owner.IsPlaceholder)
                while (children.Count <= index) Placeholders.Child(this, "Child" + children.Count);
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        // Path lookup over direct children ("a/b"), inactive ones included; placeholders grow missing children.
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                Transform next = null;
                foreach (var c in t.children) if (c.gameObject.name == part && !c.destroyed) { next = c; break; }
                if (next == null && t.owner.IsPlaceholder) next = Placeholders.Child(t, part);
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }

        /// <summary>
        /// A root always gives 0 here, and SetSiblingIndex does nothing for a root; Unity orders
        /// root objects within their scene.
        /// </summary>
        public int GetSiblingIndex() { return parentT == null ? 0 : parentT.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (parentT == null) return;
            var list = parentT.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
        // Index-based like Unity's: reparenting children while iterating skips some, as it does there.
        public IEnumerator GetEnumerator() { for (int i = 0; i < children.Count; i++) yield return children[i]; }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.position + localPos; }
            set { localPos = parentT == null ? value : value - parentT.position; }
        }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public void Rotate(Vector3 eulers) { localRot = localRot * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Only the local x and y here; Unity measures anchoredPosition from the anchor
            // reference point, which this stub does not have.
            get { return new Vector2(localPos.x, localPos.y); }
            set { localPos = new Vector3(value.x, value.y, localPos.z); }
        }
        public Vector2 sizeDelta { get { return size; } set { size = value; } }
    }
}
