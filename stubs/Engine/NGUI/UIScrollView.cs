// Stand-in for NGUI: UIScrollView, content below a clipping UIPanel on the same node that is
// scrolled by moving this node and shifting the panel's clip offset the other way.
// SetDragAmount(x, y) puts the view at that share of the content (0,0 = top-left,
// 1,1 = bottom-right), measured from the widgets below; ResetPosition goes back to the start
// (0,0). The stand-in scrolls on both axes (a view cannot say which one). Doesn't: dragging,
// momentum, scroll bars.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    private UIPanel mPanel;

    /// <summary>
    /// The UIPanel on this node (NGUI requires one; the stand-in adds it when a view left it out).
    /// </summary>
    public UIPanel panel
    {
        get
        {
            if (mPanel == null)
            {
                mPanel = GetComponent<UIPanel>();
                if (mPanel == null)
                {
                    mPanel = gameObject.AddComponent<UIPanel>();
                }
            }
            return mPanel;
        }
    }

    public void ResetPosition()
    {
        if (!isActiveAndEnabled)
        {
            return;
        }
        SetDragAmount(0f, 0f, false);
        SetDragAmount(0f, 0f, true);
    }

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.enabled = false;
        }

        float minX, minY, maxX, maxY;
        if (!CalculateBounds(out minX, out minY, out maxX, out maxY) || minX == maxX || minY == maxY)
        {
            return;
        }

        Vector4 clip = p.finalClipRegion;
        float hx = clip.z * 0.5f;
        float hy = clip.w * 0.5f;
        float left = minX + hx;
        float right = maxX - hx;
        float bottom = minY + hy;
        float top = maxY - hy;
        if (p.clipping == UIDrawCall.Clipping.SoftClip)
        {
            left -= p.clipSoftness.x;
            right += p.clipSoftness.x;
            bottom -= p.clipSoftness.y;
            top += p.clipSoftness.y;
        }

        float ox = Mathf.Lerp(left, right, x);
        float oy = Mathf.Lerp(top, bottom, y);

        if (!updateScrollbars)
        {
            Vector3 pos = transform.localPosition;
            pos.x += clip.x - ox;
            pos.y += clip.y - oy;
            transform.localPosition = pos;
        }
        clip.x = ox;
        clip.y = oy;
        Vector4 cr = p.baseClipRegion;
        p.clipOffset = new Vector2(clip.x - cr.x, clip.y - cr.y);
    }

    /// <summary>
    /// The rectangle, in this node's space, that holds every active widget below it.
    /// </summary>
    private bool CalculateBounds(out float minX, out float minY, out float maxX, out float maxY)
    {
        minX = minY = float.MaxValue;
        maxX = maxY = float.MinValue;
        bool found = false;
        Transform myTrans = transform;
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>(false))
        {
            if (!w.enabled)
            {
                continue;
            }
            Transform wt = w.transform;
            foreach (Vector3 c in w.localCorners)
            {
                Vector3 v = myTrans.InverseTransformPoint(wt.TransformPoint(c));
                minX = Mathf.Min(minX, v.x);
                minY = Mathf.Min(minY, v.y);
                maxX = Mathf.Max(maxX, v.x);
                maxY = Mathf.Max(maxY, v.y);
            }
            found = true;
        }
        return found;
    }
}
