// Stands in for the Unity engine: UnityEngine.GameObject (hierarchy, activation, components).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true, keepOnLoad;
        internal bool IsPlaceholder;            // a scene object: takes the shape the code asks (else Unity's strict rules)
        internal int placeholderDepth;          // how deep it sits in placeholders made for serialized fields
        readonly RectTransform rect;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform as its transform, while Unity gives a plain
            // Transform to objects outside a UI.
            rect = new RectTransform { gameObject = this };
            components.Add(rect);
            EngineHost.objects.Add(this);
        }

        public Transform transform { get { return rect; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = rect; t != null; t = t.parentT)
                    if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || destroyed) return;
            bool before = activeInHierarchy;
            activeSelfFlag = value;
            if (before != activeInHierarchy) EngineHost.ActivationChanged(this, !before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Placeholders.Fill(c, placeholderDepth);
            if (c is MonoBehaviour mb) mb.Born();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            // On a scene placeholder, a missing concrete component is added and returned, where
            // Unity returns null.
            if (IsPlaceholder && !destroyed && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
                return (T)(object)AddComponent(typeof(T));
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            var all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : IsPlaceholder ? GetComponent<T>() : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(rect, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            foreach (var c in t.gameObject.components) if (c is T x && !c.destroyed) found.Add(x);
            foreach (var child in t.children) Collect(child, includeInactive, found);
        }

        // Active objects only, as in Unity; "a/b" matches an object b whose parent is a.
        public static GameObject Find(string name)
        {
            var path = name.Trim('/').Split('/');
            foreach (var go in EngineHost.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                var t = go.transform; int i = path.Length - 1;
                while (i >= 0 && t != null && t.gameObject.name == path[i]) { t = t.parentT; i--; }
                if (i < 0 && (!name.StartsWith("/") || t == null)) return go;
            }
            return null;
        }
    }
}
