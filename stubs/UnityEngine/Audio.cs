// Stand-in for the Unity engine's AudioClip, AudioSource and AudioListener (UnityEngine); not the
// engine. Nothing is heard: a source plays from Play until Stop, or until its clip's length has
// passed when it does not loop.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private float m_length = 1f;

        internal AudioClip() { }

        public float length { get { return m_length; } }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_clip;
        [SerializeField] private bool m_loop;
        [SerializeField] private float m_volume = 1f;
        [SerializeField] private float m_pitch = 1f;
        private bool m_playing;
        private float m_startedAt;

        public AudioClip clip { get { return m_clip; } set { m_clip = value; } }
        public bool loop { get { return m_loop; } set { m_loop = value; } }
        public float volume { get { return m_volume; } set { m_volume = Mathf.Clamp01(value); } }
        public float pitch { get { return m_pitch; } set { m_pitch = value; } }

        public void Play()
        {
            if (m_clip == null) return;
            m_playing = true;
            m_startedAt = Time.realtimeSinceStartup;
        }

        public void Stop() { m_playing = false; }

        public bool isPlaying
        {
            get
            {
                if (!m_playing || m_clip == null) return false;
                if (m_loop || AudioListener.pause) return true;
                float duration = m_clip.length / System.Math.Max(0.01f, System.Math.Abs(m_pitch));
                if (Time.realtimeSinceStartup - m_startedAt < duration) return true;
                m_playing = false;
                return false;
            }
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }
}
