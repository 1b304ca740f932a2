// Stand-in for NGUI: UICamera, the component on the UI camera that turns pointer input into NGUI
// events. Here it only keeps NGUI's static state: mainCamera is the camera of the first active
// UICamera, currentCamera is that camera from its first frame on, hoveredObject is whatever the
// host says is under the pointer. Doesn't: raycast or send events (the host clicks).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    private static readonly List<UICamera> sList = new List<UICamera>();
    private static GameObject sHoveredObject;

    public static Camera currentCamera;

    public static GameObject hoveredObject
    {
        get { return sHoveredObject; }
        set { sHoveredObject = value; }
    }

    public static Camera mainCamera
    {
        get
        {
            UICamera handler = eventHandler;
            return handler != null ? handler.GetComponent<Camera>() : null;
        }
    }

    private static UICamera eventHandler
    {
        get
        {
            foreach (UICamera cam in sList)
            {
                if (cam != null && cam.isActiveAndEnabled)
                {
                    return cam;
                }
            }
            return null;
        }
    }

    void OnEnable()
    {
        sList.Add(this);
    }

    void OnDisable()
    {
        sList.Remove(this);
    }

    void Update()
    {
        if (eventHandler == this)
        {
            currentCamera = GetComponent<Camera>();
        }
    }
}
