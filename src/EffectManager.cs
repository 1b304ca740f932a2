/*
 * Makes up to ten copies of an icon that fly one after another from a world point to a target and
 * destroy themselves on arrival.
 */
using UnityEngine;

/// <summary>
/// 界面上的飞图标效果
/// </summary>
public static class EffectManager
{
    const float FlyTime = 0.5f;
    const float FlyInterval = 0.1f;
    const int MaxFlyCount = 10;

    /// <summary>
    /// 复制 count 个 icon（最多 10 个）挂到 parent 下，从世界坐标 from 依次飞到 to，到达后销毁
    /// </summary>
    public static void ShowGoldEffect(GameObject icon, Transform parent, int count, Vector3 to, Vector3 from)
    {
        int num = Mathf.Min(count, MaxFlyCount);
        // The tween moves the copy in the parent's local space, so the world target is converted
        // once here, while the start is set as a world position.
        Vector3 local_to = parent.InverseTransformPoint(to);
        for (int i = 0; i < num; i++)
        {
            GameObject obj = Object.Instantiate(icon, parent);
            obj.name = icon.name;
            obj.SetActive(true);
            obj.transform.position = from;
            TweenPosition tween = TweenPosition.Begin(obj, FlyTime, local_to);
            tween.delay = i * FlyInterval;
            // Each copy starts 0.1 s after the one before and is destroyed when its 0.5 s flight
            // ends, so the third copy (i = 2) starts at 0.2 s and is gone at 0.7 s.
            Object.Destroy(obj, i * FlyInterval + FlyTime);
        }
    }
}
