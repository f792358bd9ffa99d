// Stand-in for the Unity engine's Object base class (UnityEngine); not the engine.
// A destroyed Object compares equal to null and converts to false, as in the engine.
using System;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        private static int s_nextId;
        private string m_name;
        internal int instanceId = Interlocked.Increment(ref s_nextId);
        internal bool destroyed;

        public Object() { }

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private static bool IsNullOrDestroyed(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNullOrDestroyed(a), bn = IsNullOrDestroyed(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object exists) { return !IsNullOrDestroyed(exists); }

        /// <summary>
        /// Unlike the engine, whose Equals follows the same rule as ==, a non-null other is
        /// compared by reference here, so two distinct destroyed objects are not Equal even though
        /// == calls them equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null) return destroyed;
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode() { return instanceId; }

        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }

        // Destroys at the end of the frame (after t seconds of game time when t > 0).
        public static void Destroy(Object obj, float t)
        {
            if (IsNullOrDestroyed(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNullOrDestroyed(obj)) return;
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNullOrDestroyed(target)) return;
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static Object FindObjectOfType(Type type) { return Engine.FindObjectOfType(type); }

        public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Instantiate(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Instantiate(original, null, null);
        }

        // Copy of a non-scene object (material, mesh, clip ...): fields copied shallowly.
        internal virtual Object CloneAsset()
        {
            var copy = (Object)MemberwiseClone();
            copy.instanceId = Interlocked.Increment(ref s_nextId);
            copy.destroyed = false;
            return copy;
        }
    }
}
