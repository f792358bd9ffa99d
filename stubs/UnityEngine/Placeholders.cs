// Stand-in for the Unity engine's scene and prefab serialisation (UnityEngine); not the engine.
// Scenes and prefabs are not written: where a script's serialised field (public, or marked
// [SerializeField]; not static, readonly or [NonSerialized]) is still empty when the script is
// added, it gets a blank placeholder before Awake:
// - a field of a Component or GameObject type: a blank child object named after the field,
//   carrying that type (a field whose name contains "prefab" gets a blank prefab instead: an
//   inactive asset outside the scene, whose Instantiate copies are active). A field of a script
//   type (not a stand-in's) that the scene already has exactly one real (non-placeholder) object
//   of, other than the script itself, points to that object instead; a button gets a sprite and a child label;
// - a field of an asset type (Material, AudioClip, Texture, Mesh ...): a blank asset;
// - an array or List<T> field: an empty one, as the engine's serialiser leaves them.
// Abstract types are left empty. Placeholders are made for two levels, not deeper.
// Instantiate copies the serialised fields, remapping references inside the copied hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        private static readonly Dictionary<Type, FieldInfo[]> FieldCache = new Dictionary<Type, FieldInfo[]>();
        private static readonly Assembly StubAssembly = typeof(Placeholders).Assembly;

        internal static FieldInfo[] SerializedFields(Type type)
        {
            lock (FieldCache)
            {
                if (FieldCache.TryGetValue(type, out var cached)) return cached;
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral) continue;
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        list.Add(f);
                    }
                }
                return FieldCache[type] = list.ToArray();
            }
        }

        internal static void Fill(Component component, bool makeObjects)
        {
            foreach (var f in SerializedFields(component.GetType()))
            {
                if (f.GetValue(component) != null) continue;
                var value = MakeValue(component, f, makeObjects);
                if (value != null) f.SetValue(component, value);
            }
        }

        private static object MakeValue(Component owner, FieldInfo field, bool makeObjects)
        {
            var ft = field.FieldType;
            if (ft.IsArray)
                return ft.GetArrayRank() == 1 ? Array.CreateInstance(ft.GetElementType(), 0) : null;
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                return Activator.CreateInstance(ft);
            if (!typeof(Object).IsAssignableFrom(ft) || ft.IsAbstract || ft.ContainsGenericParameters) return null;

            bool isGameObject = ft == typeof(GameObject);
            bool isComponent = typeof(Component).IsAssignableFrom(ft);
            if (!isGameObject && !isComponent) return MakeAsset(ft, field.Name);
            if (!makeObjects) return null;

            bool prefab = field.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
            if (!prefab && isComponent && ft.Assembly != StubAssembly)
            {
                var existing = SingleRealInstance(ft);
                if (existing != null && !ReferenceEquals(existing, owner)) return existing;
            }
            var go = new GameObject(field.Name) { isPlaceholder = true };
            if (prefab) go.isAsset = true;
            else
            {
                go.transform.m_parent = owner.transform;
                owner.transform.m_children.Add(go.transform);
            }
            if (isGameObject) return go;
            if (ft == typeof(Transform)) return go.transform;
            var component = Engine.AddComponent(go, ft);
            // A button comes with its sprite and label, as NGUI's button prefabs do.
            if (component is UIButton)
            {
                Engine.AddComponent(go, typeof(UISprite));
                Engine.AddComponent(new GameObject(field.Name + "Label") { isPlaceholder = true }, typeof(UILabel)).transform.parent = go.transform;
            }
            return component;
        }

        private static Component SingleRealInstance(Type type)
        {
            Component found = null;
            foreach (var go in Engine.AllObjects())
            {
                if (go.isPlaceholder || go.destroyed) continue;
                var root = go.transform.root.m_gameObject;
                if (root.isAsset || root.isPlaceholder) continue;
                foreach (var c in go.components)
                {
                    if (c.destroyed || c.GetType() != type) continue;
                    if (found != null) return null;
                    found = c;
                }
            }
            return found;
        }

        private static Object MakeAsset(Type type, string name)
        {
            try
            {
                var asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            catch (MissingMethodException)
            {
                return null;
            }
        }

        // Instantiate: serialised fields copied; references to objects of the copied hierarchy
        // point to their copies; arrays and lists are copied.
        internal static void CopySerializedFields(Component from, Component to, Dictionary<object, object> map)
        {
            foreach (var f in SerializedFields(from.GetType()))
            {
                var value = f.GetValue(from);
                f.SetValue(to, CopyValue(value, map));
            }
        }

        private static object Remap(object value, Dictionary<object, object> map)
        {
            if (value != null && map.TryGetValue(value, out var mapped)) return mapped;
            return value;
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object) return Remap(value, map);
            if (value is Array array && array.Rank == 1)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            var type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) list.Add(Remap(item, map));
                return list;
            }
            return value;
        }
    }
}
