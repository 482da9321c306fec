// Stands in for the Unity engine: UnityEngine.Object (Unity's null rules, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original is Component c ? c.gameObject : original as GameObject;
            if (go is object) return (T)CloneHierarchy(go, go.transform.position, go.transform.rotation)[original];
            // A null original reaches MemberwiseClone here and fails with a
            // NullReferenceException; Unity throws an ArgumentException saying the object to
            // instantiate is null.
            var copy = (T)original.MemberwiseClone();
            copy.objectName = original.name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var go = original is Component c ? c.gameObject : original as GameObject;
            if (go == null) return Instantiate(original);
            return (T)CloneHierarchy(go, position, rotation)[original];
        }

        // Clones a GameObject hierarchy: components by MemberwiseClone, then every reference into
        // the original hierarchy is pointed at its clone, then the clones are woken as Unity does.
        // Gives the map from each original object to its clone.
        static Dictionary<Object, Object> CloneHierarchy(GameObject src, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(src, null, map);
            root.objectName = src.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            var clones = map.Values.OfType<Component>().Where(k => !(k is Transform)).ToList();
            foreach (var k in clones) Remap(k, map);
            foreach (var k in clones) k.gameObject.components.Add(k);
            foreach (var k in clones) if (k is MonoBehaviour mb) mb.Born();
            return map;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { activeSelfFlag = src.activeSelf, IsPlaceholder = src.IsPlaceholder, placeholderDepth = src.placeholderDepth };
            map[src] = go;
            map[src.transform] = go.transform;
            var t = go.transform; var s = src.transform;
            t.localPos = s.localPos; t.localRot = s.localRot; t.localScl = s.localScl; t.size = s.size;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            foreach (var child in s.children.ToArray()) CloneTree(child.gameObject, t, map);
            foreach (var c in src.components)
                if (!(c is Transform) && !c.destroyed) map[c] = (Object)c.MemberwiseClone();
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        internal static FieldInfo[] AllFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return fieldCache[type] = list.ToArray();
        }

        static void Remap(Component k, Dictionary<Object, Object> map)
        {
            foreach (var f in AllFields(k.GetType()))
            {
                var v = f.GetValue(k);
                if (v == null) continue;
                // Each UnityEvent field on a clone gets a new empty event here, whereas Unity
                // copies the event's serialized listeners to the clone.
                if (v is Object o) { if (map.TryGetValue(o, out var m)) f.SetValue(k, m); }
                else if (v is Events.UnityEventBase) f.SetValue(k, Activator.CreateInstance(v.GetType()));
                else if (v is Array a && !f.IsInitOnly)
                {
                    var na = (Array)a.Clone();
                    for (int i = 0; i < na.Length; i++)
                        if (na.GetValue(i) is Object e && map.TryGetValue(e, out var me)) na.SetValue(me, i);
                    f.SetValue(k, na);
                }
                else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>) && !f.IsInitOnly)
                {
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) nl.Add(e is Object eo && map.TryGetValue(eo, out var me) ? me : e);
                    f.SetValue(k, nl);
                }
            }
        }

        public static void Destroy(Object obj) { if (obj != null) EngineHost.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target is Component c ? c.gameObject : target as GameObject;
            if (go == null) return;
            if (go.transform.parentT != null) Debug.Log("Warning: DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
            else go.keepOnLoad = true;
        }

        // The live components of type T on active objects.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Each found object is cast to Component, so a found object that is not a Component,
            // such as a GameObject, makes the cast throw; Unity's version accepts any Object type.
            return Array.FindAll(EngineHost.FindObjects<T>(), t => ((Component)(Object)t).gameObject.activeInHierarchy);
        }
    }

    public class UnityException : Exception { public UnityException(string message) : base(message) { } }
}
