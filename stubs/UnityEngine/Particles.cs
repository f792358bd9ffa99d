// Stand-in for the Unity engine's ParticleSystem (UnityEngine); not the engine.
// Nothing is drawn: Emit counts the particles, Clear empties them.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        internal int particleCount;
        [SerializeField] private bool m_enableEmission = true;
        [SerializeField] private Color m_startColor = Color.white;

        public bool enableEmission { get { return m_enableEmission; } set { m_enableEmission = value; } }
        public Color startColor { get { return m_startColor; } set { m_startColor = value; } }

        public void Emit(int count) { if (count > 0) particleCount += count; }
        public void Clear() { particleCount = 0; }
        public void Stop() { }
        public bool IsAlive() { return particleCount > 0; }
    }
}
