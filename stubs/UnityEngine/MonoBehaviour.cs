// Stand-in for the Unity engine's MonoBehaviour and ScriptableObject (UnityEngine); not the engine.
// The engine stand-in calls the script's Awake, OnEnable, Start, Update, LateUpdate, OnDisable,
// OnDestroy and OnApplicationQuit by name through reflection, public or not.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        // OnEnable was sent and OnDisable not yet: the script is enabled on an active object.
        internal bool enableNotified;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.FindMessage(GetType(), methodName, value == null ? 0 : 1)
                    ?? Engine.FindMessage(GetType(), methodName, value == null ? 1 : 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
                return null;
            }
            IEnumerator routine;
            try
            {
                var ps = m.GetParameters();
                routine = (IEnumerator)m.Invoke(this, ps.Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            catch (System.ArgumentException e)
            {
                Debug.LogException(e);
                return null;
            }
            return Engine.StartCoroutine(this, routine, methodName);
        }

        // Stops the coroutines of this script that were started by this method name.
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class ScriptableObject : Object
    {
    }
}
