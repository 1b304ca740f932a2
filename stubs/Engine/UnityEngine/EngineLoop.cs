// Stand-in for Unity's engine: EngineLoop is NOT Unity API. It is the frame driver that the host
// and the tests call in place of Unity's player loop, plus the scene bookkeeping behind it.
// Frame(dt): time advances, the frame's input is applied, pending Starts run, then FixedUpdate
// (once per Time.fixedDeltaTime of scaled time elapsed), Update, coroutines, LateUpdate,
// end-of-frame coroutines, due Destroys, and the one-frame input is released.
// Reset() destroys every scene object and clears all engine state.
// Single-threaded: everything here must be called from the thread that runs the frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private sealed class PendingDestroy
        {
            public Object Target;
            public float Due;
        }

        private static readonly List<GameObject> s_Roots = new List<GameObject>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        private static string s_ResourcesRoot;

        // Live scene roots in creation order.
        public static IReadOnlyList<GameObject> Roots
        {
            get { return s_Roots; }
        }

        // The folder Resources.Load reads (views, config, text assets).
        public static string ResourcesRoot
        {
            get
            {
                if (s_ResourcesRoot == null)
                {
                    s_ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
                }
                return s_ResourcesRoot;
            }
            set
            {
                s_ResourcesRoot = value;
                Resources.ClearCache();
            }
        }

        // One frame of deltaTime seconds (unscaled).
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();

            List<MonoBehaviour> running = CollectRunning();
            foreach (MonoBehaviour mb in running)
            {
                if (!mb.m_Started && IsRunning(mb))
                {
                    mb.m_Started = true;
                    Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).Start);
                }
            }
            int fixedSteps = Time.TakeFixedSteps();
            for (int step = 0; step < fixedSteps; step++)
            {
                Time.s_InFixedStep = true;
                foreach (MonoBehaviour mb in running)
                {
                    if (mb.m_Started && IsRunning(mb))
                    {
                        Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).FixedUpdate);
                    }
                }
                Time.s_InFixedStep = false;
            }
            foreach (MonoBehaviour mb in running)
            {
                if (mb.m_Started && IsRunning(mb))
                {
                    Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).Update);
                }
            }

            RunCoroutines(false);

            foreach (MonoBehaviour mb in CollectRunning())
            {
                if (mb.m_Started && IsRunning(mb))
                {
                    Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).LateUpdate);
                }
            }

            RunCoroutines(true);
            RunDestroys();
            Input.EndFrame();
        }

        // Destroys every scene object and clears time, input, pending work, caches and prefs cache.
        public static void Reset()
        {
            foreach (GameObject go in s_Roots.ToArray())
            {
                DestroyNow(go);
            }
            s_Roots.Clear();
            s_Coroutines.Clear();
            s_Destroys.Clear();
            Time.ResetState();
            Input.ResetState();
            Resources.ClearCache();
            PlayerPrefs.ResetCache();
            RenderSettings.ResetState();
        }

        // ---- roots ----

        internal static void AddRoot(GameObject go)
        {
            if (!s_Roots.Contains(go))
            {
                s_Roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_Roots.Remove(go);
        }

        internal static int RootIndex(GameObject go)
        {
            return s_Roots.IndexOf(go);
        }

        // ---- running components ----

        private static bool IsRunning(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && mb.m_GameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> CollectRunning()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject root in s_Roots.ToArray())
            {
                CollectRunning(root, list);
            }
            return list;
        }

        private static void CollectRunning(GameObject go, List<MonoBehaviour> list)
        {
            if (go.m_Destroyed || !go.m_ActiveSelf)
            {
                return;
            }
            foreach (Component c in go.m_Components)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null && mb.m_Enabled && mb.m_Awoken && !mb.m_Destroyed)
                {
                    list.Add(mb);
                }
            }
            foreach (Transform child in go.transform.m_Children)
            {
                CollectRunning(child.m_GameObject, list);
            }
        }

        internal static IEnumerable<Object> EnumerateLiveObjects(Type type, bool activeOnly)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject root in s_Roots.ToArray())
            {
                CollectObjects(root, type, activeOnly, found);
            }
            return found;
        }

        private static void CollectObjects(GameObject go, Type type, bool activeOnly, List<Object> found)
        {
            if (go.m_Destroyed || (activeOnly && !go.m_ActiveSelf))
            {
                return;
            }
            if (type.IsInstanceOfType(go))
            {
                found.Add(go);
            }
            foreach (Component c in go.m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    Behaviour b = c as Behaviour;
                    if (!activeOnly || (object)b == null || b.m_Enabled)
                    {
                        found.Add(c);
                    }
                }
            }
            foreach (Transform child in go.transform.m_Children)
            {
                CollectObjects(child.m_GameObject, type, activeOnly, found);
            }
        }

        internal static GameObject FindActive(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.IndexOf('/') >= 0)
            {
                bool rootOnly = name[0] == '/';
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                string rest = slash < 0 ? "" : path.Substring(slash + 1);
                foreach (Object o in EnumerateLiveObjects(typeof(GameObject), true))
                {
                    GameObject go = (GameObject)o;
                    if (go.name != first || (rootOnly && (object)go.transform.m_Parent != null))
                    {
                        continue;
                    }
                    Transform t = rest.Length == 0 ? go.transform : go.transform.Find(rest);
                    if ((object)t != null && t.m_GameObject.activeInHierarchy)
                    {
                        return t.m_GameObject;
                    }
                }
                return null;
            }
            foreach (Object o in EnumerateLiveObjects(typeof(GameObject), true))
            {
                if (o.name == name)
                {
                    return (GameObject)o;
                }
            }
            return null;
        }

        // ---- activation ----

        internal static void OnComponentAdded(Component c)
        {
            Sync(c);
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            Sync(b);
        }

        // Runs Awake/OnEnable/OnDisable on every component under go whose state no longer matches.
        internal static void RefreshActivation(GameObject go)
        {
            if (go.m_Destroyed)
            {
                return;
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                Sync(c);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                RefreshActivation(child.m_GameObject);
            }
        }

        private static void Sync(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb == null || mb.m_Destroyed)
            {
                return;
            }
            GameObject go = mb.m_GameObject;
            if (!go.activeInHierarchy)
            {
                if (mb.m_OnEnableCalled)
                {
                    mb.m_OnEnableCalled = false;
                    Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).OnDisable);
                }
                if (!go.activeInHierarchy)
                {
                    mb.StopAllCoroutines();
                }
                return;
            }
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).Awake);
            }
            bool want = !mb.m_Destroyed && mb.m_Enabled && go.activeInHierarchy;
            if (want && !mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = true;
                Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).OnEnable);
            }
            else if (!want && mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = false;
                Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).OnDisable);
            }
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            PendingDestroy p = new PendingDestroy();
            p.Target = obj;
            p.Due = Time.time + delay;
            s_Destroys.Add(p);
        }

        private static void RunDestroys()
        {
            while (true)
            {
                PendingDestroy due = null;
                foreach (PendingDestroy p in s_Destroys)
                {
                    if (p.Due <= Time.time)
                    {
                        due = p;
                        break;
                    }
                }
                if (due == null)
                {
                    return;
                }
                s_Destroys.Remove(due);
                if (!Object.IsNull(due.Target))
                {
                    DestroyNow(due.Target);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                DestroyGameObject(go);
                return;
            }
            Component c = obj as Component;
            if ((object)c != null)
            {
                DestroyComponent(c);
                return;
            }
            obj.DestroyInternal();
        }

        private static void CollectSubtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                CollectSubtree(child.m_GameObject, list);
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> nodes = new List<GameObject>();
            CollectSubtree(go, nodes);
            foreach (GameObject n in nodes)
            {
                foreach (Component c in n.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_OnEnableCalled)
                    {
                        mb.m_OnEnableCalled = false;
                        Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).OnDisable);
                    }
                }
            }
            foreach (GameObject n in nodes)
            {
                foreach (Component c in n.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_Awoken && !mb.m_Destroyed)
                    {
                        mb.StopAllCoroutines();
                        Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).OnDestroy);
                    }
                }
            }
            Transform t = go.transform;
            if ((object)t.m_Parent != null)
            {
                t.m_Parent.m_Children.Remove(t);
                t.m_Parent = null;
            }
            else
            {
                s_Roots.Remove(go);
            }
            foreach (GameObject n in nodes)
            {
                foreach (Component c in n.m_Components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null)
                    {
                        mb.StopAllCoroutines();
                    }
                    c.DestroyInternal();
                }
                n.DestroyInternal();
                s_Roots.Remove(n);
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + c.name + "'. Destroy the GameObject instead.");
                return;
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                if (mb.m_OnEnableCalled)
                {
                    mb.m_OnEnableCalled = false;
                    Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).OnDisable);
                }
                mb.StopAllCoroutines();
                if (mb.m_Awoken && !mb.m_Destroyed)
                {
                    Lifecycle.Call(mb, Lifecycle.Of(mb.GetType()).OnDestroy);
                }
            }
            if ((object)c.m_GameObject != null)
            {
                c.m_GameObject.m_Components.Remove(c);
            }
            c.DestroyInternal();
        }

        // ---- coroutines ----

        internal static void AddCoroutine(Coroutine co)
        {
            s_Coroutines.Add(co);
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.IsReady(endOfFrame))
                {
                    co.Step();
                }
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }
    }
}
