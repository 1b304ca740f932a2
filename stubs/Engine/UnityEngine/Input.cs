// Stand-in for Unity's engine: Input. There is no keyboard, mouse or touch screen; the host and
// the tests press keys and point at objects through two stand-in additions:
//   Input.PressKey(key): the key is down (GetKeyDown, GetKey and GetKeyUp all true) during the
//   next frame only.
//   Input.PointAt(target): during the next frame mouse button 0 goes down, is held and comes up
//   (GetMouseButtonDown/GetMouseButton/GetMouseButtonUp(0) true), mousePosition is the target's
//   screen point, and Physics.Raycast/RaycastAll hit the target's collider.
// Outside those frames nothing is pressed.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_FrameKeys = new HashSet<KeyCode>();
        private static GameObject s_PendingTarget;
        private static GameObject s_FrameTarget;
        private static Vector3 s_MousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);

        // ---- stand-in additions ----

        public static void PressKey(KeyCode key)
        {
            s_PendingKeys.Add(key);
        }

        public static void PointAt(GameObject target)
        {
            s_PendingTarget = target;
        }

        // The object the pointer is on in this frame (set by PointAt), or null.
        internal static GameObject PointerTarget
        {
            get { return s_FrameTarget; }
        }

        internal static void BeginFrame()
        {
            s_FrameKeys.Clear();
            foreach (KeyCode k in s_PendingKeys)
            {
                s_FrameKeys.Add(k);
            }
            s_PendingKeys.Clear();
            s_FrameTarget = s_PendingTarget;
            s_PendingTarget = null;
            if ((object)s_FrameTarget != null && !Object.IsNull(s_FrameTarget))
            {
                s_FrameKeys.Add(KeyCode.Mouse0);
                Camera cam = Camera.main;
                Vector3 p = (object)cam != null ? cam.WorldToScreenPoint(s_FrameTarget.transform.position) : new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
                s_MousePosition = new Vector3(p.x, p.y, 0f);
            }
        }

        internal static void EndFrame()
        {
            s_FrameKeys.Clear();
            s_FrameTarget = null;
        }

        internal static void ResetState()
        {
            s_PendingKeys.Clear();
            s_FrameKeys.Clear();
            s_PendingTarget = null;
            s_FrameTarget = null;
            s_MousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        }

        // ---- Unity API ----

        public static bool GetKeyDown(KeyCode key)
        {
            return s_FrameKeys.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return s_FrameKeys.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_FrameKeys.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return s_FrameKeys.Contains(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButton(int button)
        {
            return s_FrameKeys.Contains(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return s_FrameKeys.Contains(KeyCode.Mouse0 + button);
        }

        public static Vector3 mousePosition
        {
            get { return s_MousePosition; }
        }
    }
}
