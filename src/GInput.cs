using UnityEngine;

/// <summary>
/// 输入状态：指针位置，以及当前点击是否落在界面控件上
/// </summary>
public static class GInput
{
    public static Vector3 mousePosition
    {
        get { return Input.mousePosition; }
    }

    /// <summary>
    /// 指针下有 NGUI 控件时为 true，此时场景里的物体不响应点击
    /// </summary>
    public static bool IsClickUI
    {
        get { return UICamera.hoveredObject != null; }
    }
}
