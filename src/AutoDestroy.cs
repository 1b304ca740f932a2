/*
 * Shows an object, counts its life down each frame, then destroys it and runs the callback.
 */
using UnityEngine;

/// <summary>
/// 显示物体，到时后销毁它并回调
/// </summary>
public class AutoDestroy : MonoBehaviour
{
    public System.Action finishCb;
    public float duration;

    /// <summary>
    /// life 不大于 0 时取物体上粒子的播放时长
    /// </summary>
    public static void Begin(GameObject go, float life = -1, System.Action cb = null)
    {
        // With no object the callback still runs at once.
        if (go == null)
        {
            StaticMn.TryCall(cb);
            return;
        }
        AutoDestroy auto_destroy = go.GetComponent<AutoDestroy>();
        // A second Begin reuses the component and replaces the earlier callback.
        if (auto_destroy == null)
        {
            auto_destroy = go.AddComponent<AutoDestroy>();
        }
        auto_destroy.finishCb = cb;
        go.SetActive(true);
        auto_destroy.duration = life <= 0 ? GameUtils.CalPSLife(go, false) : life;
    }

    void Update()
    {
        if (duration > 0)
        {
            duration -= Time.deltaTime;
        }
        // A life of 0 ends it on the first Update; clearing enabled stops further Updates.
        if (duration <= 0)
        {
            enabled = false;
            Destroy(gameObject);
            StaticMn.TryCall(finishCb);
        }
    }
}
