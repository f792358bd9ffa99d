// Stand-in for the Unity engine's legacy Animation, AnimationState and WrapMode (UnityEngine);
// not the engine. Nothing moves: Play remembers the playing clip name until Stop; every clip is a
// blank one second long.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
    }

    public sealed class AnimationState
    {
        internal AnimationState() { }

        public int layer { get; set; }
        public float length { get { return 1f; } }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; } = WrapMode.Once;
    }

    public sealed class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        private string m_playing;

        public AnimationState this[string name]
        {
            get
            {
                if (name == null) return null;
                if (!m_states.TryGetValue(name, out var state)) m_states[name] = state = new AnimationState();
                return state;
            }
        }

        public bool Play(string animation)
        {
            m_playing = animation;
            return true;
        }

        public void CrossFade(string animation) { m_playing = animation; }

        public bool IsPlaying(string name) { return name != null && name == m_playing; }

        public void Stop() { m_playing = null; }

        public void Stop(string name)
        {
            if (name == m_playing) m_playing = null;
        }
    }
}
