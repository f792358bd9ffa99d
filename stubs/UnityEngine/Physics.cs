// Stand-in for the Unity engine's Collider and BoxCollider (UnityEngine); not the engine.
// Plain holders: there is no physics.
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public sealed class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_center;
        [SerializeField] private Vector3 m_size = new Vector3(1f, 1f, 1f);

        public Vector3 center { get { return m_center; } set { m_center = value; } }
        public Vector3 size { get { return m_size; } set { m_size = value; } }
    }
}
