using UnityEngine;

/// <summary>
/// 屏幕宽高比相对设计分辨率 1280x720 的比例
/// </summary>
public static class Resolution
{
    const float DesignAspect = 1280f / 720f;

    /// <summary>
    /// 屏幕宽高比 / 设计宽高比，用来横向拉伸背景
    /// </summary>
    public static float AdaptAspect
    {
        get { return (float)Screen.width / Screen.height / DesignAspect; }
    }

    /// <summary>
    /// 界面布局用的比例：屏幕比设计更宽时大于 1，否则为 1
    /// </summary>
    public static float ViewAdaptAspect
    {
        get { return Mathf.Max(1f, AdaptAspect); }
    }
}
