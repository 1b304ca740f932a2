// Stand-in for Unity's engine: Camera. Draws nothing. Maps between world, viewport and the
// 1280x720 screen linearly: the view is a box centred on the camera's position, 2*orthographicSize
// high and 1280/720 times as wide (for every camera; rotation is ignored).
// Camera.main is the first enabled camera on an active object in the scene.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float depth { get; set; }
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            get
            {
                foreach (Object o in EngineLoop.EnumerateLiveObjects(typeof(Camera), true))
                {
                    Camera c = (Camera)o;
                    if (c.isActiveAndEnabled)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        private float HalfHeight
        {
            get { return orthographicSize; }
        }

        private float HalfWidth
        {
            get { return orthographicSize * Screen.width / Screen.height; }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / (2f * HalfWidth) + 0.5f, (position.y - c.y) / (2f * HalfHeight) + 0.5f, position.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - 0.5f) * 2f * HalfWidth, c.y + (position.y - 0.5f) * 2f * HalfHeight, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
        }
    }
}
