// Stand-in for the Unity engine's GameObject (UnityEngine); not the engine.
// Holds its components (the Transform first); AddComponent, activation and Find go through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool dontDestroyOnLoad;
        // Set on the root of a prefab or Resources placeholder: not part of the scene, never awake.
        internal bool isAsset;
        // Made by the blank-placeholder filler rather than by a scene builder or Instantiate.
        internal bool isPlaceholder;
        private readonly Transform m_transform;
        private int m_layer;
        private string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            components.Add(m_transform);
            Engine.Register(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            if (components == null) return;
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }

        public int layer { get { return m_layer; } set { m_layer = value; } }

        // Tag compared by CompareTag and by Camera.main ("MainCamera").
        public string tag { get { return m_tag; } set { m_tag = value ?? "Untagged"; } }

        internal bool CompareTag(string tag) { return m_tag == tag; }

        public bool activeSelf { get { return activeSelfValue; } }

        internal bool activeInHierarchy
        {
            get
            {
                if (destroyed) return false;
                var t = m_transform;
                while (true)
                {
                    var go = t.m_gameObject;
                    if (!go.activeSelfValue) return false;
                    if (t.m_parent == null) return !go.isAsset;
                    t = t.m_parent;
                }
            }
        }

        public void SetActive(bool value)
        {
            if (destroyed || activeSelfValue == value) return;
            Engine.ChangeHierarchy(this, () => activeSelfValue = value);
        }

        public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }

        internal Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType); }

        public Component AddComponent(string className)
        {
            var t = Engine.FindTypeByName(className);
            if (t == null)
            {
                Debug.LogError("AddComponent: no component class named '" + className + "'");
                return null;
            }
            return Engine.AddComponent(this, t);
        }

        internal Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (!c.destroyed && c is T found) return found;
            // A blank placeholder answers for the engine's plain holders that the scene object had.
            var type = typeof(T) == typeof(Renderer) ? typeof(MeshRenderer) : typeof(T);
            if (isPlaceholder && type.Assembly == typeof(GameObject).Assembly && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
                return (T)(object)Engine.AddComponent(this, type);
            return default(T);
        }

        internal T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (!c.destroyed && c is T found) list.Add(found);
            return list.ToArray();
        }

        // Depth first over this object and its children; inactive objects only when asked.
        internal void CollectInChildren<T>(List<T> into, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in components)
            {
                if (!c.destroyed && c is T found)
                {
                    into.Add(found);
                    if (firstOnly) return;
                }
            }
            foreach (var child in m_transform.m_children.ToArray())
            {
                child.m_gameObject.CollectInChildren(into, includeInactive, firstOnly);
                if (firstOnly && into.Count > 0) return;
            }
        }

        public T GetComponentInChildren<T>()
        {
            var list = new List<T>();
            CollectInChildren(list, false, true);
            return list.Count > 0 ? list[0] : GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            CollectInChildren(list, false, false);
            return list.ToArray();
        }

        internal T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive, false);
            return list.ToArray();
        }

        // The first active object with this name; "a/b" looks for child b of root a.
        public static GameObject Find(string name) { return Engine.Find(name); }
    }
}
