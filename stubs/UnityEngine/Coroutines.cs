// Stand-in for the Unity engine's yield instructions, Coroutine and AsyncOperation (UnityEngine);
// not the engine. Engine's frame loop resumes each coroutine at the point its yield asks for.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Running, NextFrame, Seconds, EndOfFrame, Fixed, Child, Async }

        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal Wait wait;
        internal int yieldFrame;
        internal float resumeTime;
        internal Coroutine child;
        // The coroutine waiting for this one to end.
        internal Coroutine waiter;
        internal AsyncOperation operation;
        internal bool done;

        internal Coroutine() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool isDoneValue;
        private bool m_allowSceneActivation = true;

        internal AsyncOperation() { }

        internal bool isDone { get { return isDoneValue; } }

        // While false, a scene load waits before activating the scene.
        public bool allowSceneActivation
        {
            get { return m_allowSceneActivation; }
            set { m_allowSceneActivation = value; }
        }
    }
}
