// Stands in for the Unity engine's scene data: engine scenes are not written, so null serialized
// reference fields get blank placeholder objects (see shared/DESIGN.md, "Scene placeholders").
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        const int MaxDepth = 3;
        static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();

        // depth: how deep the owner itself sits in placeholders (0 = made by scripts or start/).
        internal static void Fill(object owner, int depth)
        {
            if (owner is UI.Image img && img.gameObject.IsPlaceholder) img.sprite = new Sprite { name = img.name };
            // Unity leaves an unset object reference null. Here such fields get blank objects, up
            // to MaxDepth placeholder levels deep.
            foreach (var f in Serialized(owner.GetType()))
            {
                if (f.GetValue(owner) != null) continue;
                var ft = f.FieldType;
                object v = null;
                if (ft == typeof(string)) v = "";
                else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                else if ((typeof(Events.UnityEventBase).IsAssignableFrom(ft) || ft == typeof(Gradient)) && !ft.IsAbstract)
                    v = Activator.CreateInstance(ft);
                else if (ft == typeof(AnimationCurve)) v = AnimationCurve.Blank();
                else if (typeof(Object).IsAssignableFrom(ft) && depth < MaxDepth) v = Blank(ft, f.Name, owner as Component, depth + 1);
                if (v != null) f.SetValue(owner, v);
            }
        }

        static Object Blank(Type type, string name, Component owner, int depth)
        {
            if (type.IsAbstract) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name) { IsPlaceholder = true, placeholderDepth = depth };
                if (owner != null) go.transform.SetParent(owner.transform, false);
                if (type == typeof(GameObject)) return go;
                return typeof(Transform).IsAssignableFrom(type) ? go.transform : go.AddComponent(type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return ScriptableObject.CreateInstance(type, depth);
            if (type == typeof(Sprite) || type == typeof(AudioClip) || typeof(Texture).IsAssignableFrom(type) || type == typeof(Material) || type == typeof(Font))
            {
                var asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            return null;
        }

        internal static Transform Child(Transform parent, string name)
        {
            var go = new GameObject(name) { IsPlaceholder = true, placeholderDepth = parent.gameObject.placeholderDepth };
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        // Fields Unity would serialize: public or [SerializeField], not static/readonly/[NonSerialized]/[HideInInspector],
        // declared by the project's classes (the engine's own stand-in classes are skipped).
        static FieldInfo[] Serialized(Type type)
        {
            if (serialized.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                var ns = t.Namespace ?? "";
                if (ns.StartsWith("UnityEngine") || ns.StartsWith("TMPro")) continue;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsDefined(typeof(HideInInspector)))
                        list.Add(f);
            }
            return serialized[type] = list.ToArray();
        }
    }
}
