/*
 * Begin activates an object and, after a given life or the particle life from GameUtils.CalPSLife,
 * deactivates it and runs an optional callback.
 */
using UnityEngine;

public class AutoDisable : MonoBehaviour
{
    public System.Action finishCb;
    public float duration;

    public static void Begin(GameObject go, float life = -1, System.Action cb = null)
    {
        if (go != null)
        {
            AutoDisable auto_disable = go.GetComponent<AutoDisable>();
            if (auto_disable == null)
            {
                auto_disable = go.AddComponent<AutoDisable>();
            }

            auto_disable.duration = life;
            auto_disable.finishCb = cb;
            go.SetActive(true);
            // A life of zero or less falls back to the computed particle life, taken after the
            // object is active.
            auto_disable.duration = auto_disable.duration <= 0 ? GameUtils.CalPSLife(go, false) : auto_disable.duration;
        }
        else
        {
            // With no object, the callback runs at once.
            StaticMn.TryCall(cb);
        }
    }

    void Start()
    {

    }

    void Update()
    {
        if (duration > 0)
        {
            duration -= Time.deltaTime;
        }

        if (duration <= 0)
        {
            // Deactivating stops Update, so finishCb runs once until the object is activated
            // again.
            gameObject.SetActive(false);
            StaticMn.TryCall(finishCb);
        }
    }
}
