// Stand-in for Unity's engine: Transform, the position/rotation/scale of a GameObject and its
// place in the hierarchy (parent, ordered children, Find by path, sibling order).
// World values compose the parents' translation, rotation and scale (no skew from non-uniform
// scale under rotation). Reparenting updates the scene roots and runs OnEnable/OnDisable when
// the object's active state changes.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Transform, this stub has no forward, right, up, Translate, LookAt,
    /// TransformDirection, DetachChildren, IsChildOf or overloads taking Space, so scripts that
    /// call them will not build against it.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while ((object)t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if ((object)parent == (object)m_Parent)
            {
                return;
            }
            for (Transform check = parent; (object)check != null; check = check.m_Parent)
            {
                if ((object)check == (object)this)
                {
                    Debug.LogError("SetParent: cannot make " + name + " a child of itself or of its own child");
                    return;
                }
            }
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = LossyScale;
            if ((object)m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            else
            {
                EngineLoop.RemoveRoot(m_GameObject);
            }
            m_Parent = parent;
            if ((object)parent != null)
            {
                parent.m_Children.Add(this);
            }
            else if (!m_GameObject.m_IsAsset)
            {
                EngineLoop.AddRoot(m_GameObject);
            }
            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
                Vector3 ps = (object)m_Parent == null ? Vector3.one : m_Parent.LossyScale;
                m_LocalScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
            }
            EngineLoop.RefreshActivation(m_GameObject);
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return m_Children[index];
        }

        // A direct child by name, or a path of names ("a/b/c") below this transform.
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform c in cur.m_Children)
                {
                    if (c.m_GameObject.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if ((object)next == null)
                {
                    return null;
                }
                cur = next;
            }
            return cur;
        }

        public int GetSiblingIndex()
        {
            if ((object)m_Parent != null)
            {
                return m_Parent.m_Children.IndexOf(this);
            }
            return EngineLoop.RootIndex(m_GameObject);
        }

        public void SetSiblingIndex(int index)
        {
            // Unity also reorders scene root objects here; this stub leaves a root where it is, so
            // SetAsFirstSibling and SetAsLastSibling do nothing for a root either, though
            // GetSiblingIndex still reports its place among the roots.
            if ((object)m_Parent == null)
            {
                return;
            }
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            if ((object)m_Parent != null)
            {
                SetSiblingIndex(m_Parent.m_Children.Count);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_Children.ToArray().GetEnumerator();
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get
            {
                if ((object)m_Parent == null)
                {
                    return m_LocalPosition;
                }
                return m_Parent.TransformPoint(m_LocalPosition);
            }
            set
            {
                m_LocalPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
            }
        }

        public Quaternion rotation
        {
            get
            {
                if ((object)m_Parent == null)
                {
                    return m_LocalRotation;
                }
                return m_Parent.rotation * m_LocalRotation;
            }
            set
            {
                m_LocalRotation = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        // The world scale (Unity's lossyScale).
        internal Vector3 LossyScale
        {
            // Unity exposes this as the public lossyScale; here it is internal, so code outside
            // this assembly cannot read it.
            get
            {
                if ((object)m_Parent == null)
                {
                    return m_LocalScale;
                }
                return Vector3.Scale(m_Parent.LossyScale, m_LocalScale);
            }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            return position + rotation * Vector3.Scale(LossyScale, p);
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = LossyScale;
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }

        // Rotates by Euler angles about the object's own axes.
        public void Rotate(Vector3 eulers)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers);
        }

        // Rotates by angle degrees about axis, in the object's own space.
        public void Rotate(Vector3 axis, float angle)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
        }
    }
}
