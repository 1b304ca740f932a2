// Stand-in for Unity's engine: Collider and BoxCollider. They hold their values; there is no
// physics. A BoxCollider is what makes an NGUI node clickable, and what Physics.Raycast reports
// for the object the host points at.
namespace UnityEngine
{
    public class Collider : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;
    }
}
