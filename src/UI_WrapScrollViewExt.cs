/*
 * Scrolls an NGUI panel so a chosen child sits in the middle of its clip area, both when the index
 * changes and each time the node is enabled.
 */
using UnityEngine;

/// <summary>
/// 滚动区域的扩展，挂在带 UIPanel 的滚动节点上：把第 centerChildIndex 个子节点滚到可见区域正中，
/// 滚动区域再次显示时也会重新居中
/// </summary>
public class UI_WrapScrollViewExt : MonoBehaviour
{
    int mCenterChildIndex;

    public int centerChildIndex
    {
        get { return mCenterChildIndex; }
        set
        {
            mCenterChildIndex = value;
            CenterOn();
        }
    }

    void OnEnable()
    {
        CenterOn();
    }

    /// <summary>
    /// 和 NGUI 滚动一样，面板节点移动多少，裁剪偏移就反向移动多少，子节点在屏幕上的位置随之改变
    /// </summary>
    void CenterOn()
    {
        UIPanel panel = GetComponent<UIPanel>();
        // The index must be below the child count, or GetChild throws.
        Vector3 child_pos = transform.GetChild(mCenterChildIndex).localPosition;
        Vector2 center = panel.clipOffset + new Vector2(panel.baseClipRegion.x, panel.baseClipRegion.y);
        Vector2 offset = new Vector2(child_pos.x, child_pos.y) - center;
        // Child at (300, 0) with the clip centered at (0, 0): offset is (300, 0), so the clip
        // moves right 300 and the node left 300.
        panel.clipOffset += offset;
        transform.localPosition -= new Vector3(offset.x, offset.y, 0);
    }
}
