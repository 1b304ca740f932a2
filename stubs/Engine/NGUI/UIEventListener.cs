// Stand-in for NGUI: UIEventListener, the per-object holder of event delegates. Holds onClick;
// the host delivers a click by calling it (and by SendMessage("OnClick")), so the listener itself
// has no OnClick message.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    /// <summary>
    /// The listener on go, added if there is none yet.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }
}
