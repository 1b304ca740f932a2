// Stand-in for Unity's engine: GameObject, a node of the scene hierarchy holding components.
// Does: names, the active flags (activeSelf/activeInHierarchy, with Awake/OnEnable/OnDisable as
// in Unity), AddComponent (runs Awake/OnEnable when the object is live and active; honours
// [RequireComponent]), the GetComponent* searches, Find over the live scene.
// A GameObject is "live" when its root is in the scene; prefabs loaded by Resources are assets
// (not live) and run no lifecycle until instantiated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        private readonly Transform m_Transform;
        private string m_GoName;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            m_GoName = name;
            m_IsAsset = asset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!asset)
            {
                EngineLoop.AddRoot(this);
            }
        }

        internal override string GetNameInternal()
        {
            return m_GoName;
        }

        internal override void SetNameInternal(string value)
        {
            m_GoName = value;
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        // Active flags along the parent chain, whether or not the hierarchy is in the scene.
        internal bool ActiveInChain
        {
            get
            {
                Transform t = m_Transform;
                while ((object)t != null)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                    t = t.m_Parent;
                }
                return true;
            }
        }

        internal bool IsLive
        {
            get
            {
                if (m_Destroyed)
                {
                    return false;
                }
                Transform t = m_Transform;
                while ((object)t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return !t.m_GameObject.m_IsAsset;
            }
        }

        public bool activeInHierarchy
        {
            get { return IsLive && ActiveInChain; }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            EngineLoop.RefreshActivation(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return m_Transform;
            }
            // Only the first type named by each RequireComponent is added here, unlike Unity,
            // where the attribute can name up to three types and each missing one is added.
            foreach (object o in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                Type need = ((RequireComponent)o).m_Type0;
                if (need != null && (object)GetComponent(need) == null)
                {
                    AddComponent(need);
                }
            }
            Component c = AddComponentRaw(componentType);
            EngineLoop.OnComponentAdded(c);
            return c;
        }

        internal Component AddComponentRaw(Type componentType)
        {
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                throw new ArgumentException("AddComponent: " + componentType.FullName + " is not a concrete Component type");
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T && !c.m_Destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            CollectComponents(this, list);
            return list.ToArray();
        }

        private static void CollectComponents<T>(GameObject go, List<T> list)
        {
            foreach (Component c in go.m_Components)
            {
                if (c is T && !c.m_Destroyed)
                {
                    list.Add((T)(object)c);
                }
            }
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !ActiveInChain)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                found = child.m_GameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(this, includeInactive, list);
            return list.ToArray();
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.ActiveInChain)
            {
                return;
            }
            CollectComponents(go, list);
            foreach (Transform child in go.m_Transform.m_Children)
            {
                CollectInChildren(child.m_GameObject, includeInactive, list);
            }
        }

        public T GetComponentInParent<T>()
        {
            Transform t = m_Transform;
            while ((object)t != null)
            {
                GameObject go = t.m_GameObject;
                if (go.ActiveInChain)
                {
                    T found = go.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
                t = t.m_Parent;
            }
            return default(T);
        }

        // The first active scene object called name ("a/b/c" is a path from a scene root).
        public static GameObject Find(string name)
        {
            return EngineLoop.FindActive(name);
        }
    }
}
