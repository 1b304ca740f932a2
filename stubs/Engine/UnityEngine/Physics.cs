// Stand-in for Unity's engine: Ray, RaycastHit and Physics. There is no physics world: a ray hits
// only the object the host points at in this frame (Input.PointAt), through its enabled collider
// (on the object or under it); RaycastHit.point is that object's position.
namespace UnityEngine
{
    /// <summary>
    /// Raycast and RaycastAll read only the pointer target and ignore the ray's origin and
    /// direction, and RaycastAll gives at most one hit, where Unity gives every collider the ray
    /// crosses.
    /// </summary>
    public struct Ray
    {
        private Vector3 m_Origin;
        private Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin
        {
            get { return m_Origin; }
        }

        public Vector3 direction
        {
            get { return m_Direction; }
        }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        internal Vector3 m_Point;

        public Collider collider
        {
            get { return m_Collider; }
        }

        public Transform transform
        {
            get { return (object)m_Collider == null ? null : m_Collider.transform; }
        }

        public Vector3 point
        {
            get { return m_Point; }
        }
    }

    public static class Physics
    {
        private static bool PointerHit(out RaycastHit hit)
        {
            hit = new RaycastHit();
            GameObject target = Input.PointerTarget;
            if (Object.IsNull(target) || !target.activeInHierarchy)
            {
                return false;
            }
            Collider col = target.GetComponent<Collider>();
            if ((object)col == null || !col.enabled)
            {
                col = null;
                foreach (Collider c in target.GetComponentsInChildren<Collider>())
                {
                    if (c.enabled)
                    {
                        col = c;
                        break;
                    }
                }
            }
            if ((object)col == null)
            {
                return false;
            }
            hit.m_Collider = col;
            hit.m_Point = target.transform.position;
            return true;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return PointerHit(out hitInfo);
        }

        public static RaycastHit[] RaycastAll(Ray ray)
        {
            RaycastHit hit;
            if (PointerHit(out hit))
            {
                return new RaycastHit[] { hit };
            }
            return new RaycastHit[0];
        }
    }
}
