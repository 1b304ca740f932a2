// Stand-in for NGUI: UIWidget, a rectangle of width x height around its pivot with a colour.
// Does: colour/alpha, size, pivot (changing it keeps the rectangle in place, as NGUI does),
// the panel above it and that panel's draw call, MakePixelPerfect, ResizeCollider (fits the
// BoxCollider on the same node to the rectangle). Doesn't: draw anything, anchors, depth sorting.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public void SetDimensions(int w, int h)
    {
        mWidth = w;
        mHeight = h;
    }

    /// <summary>
    /// Moving the pivot keeps the rectangle where it is, so the node's position moves to the new
    /// pivot point (rounded to whole units).
    /// </summary>
    public Pivot pivot
    {
        get { return mPivot; }
        set
        {
            if (mPivot == value)
            {
                return;
            }
            Vector2 before = NGUIMath.GetPivotOffset(mPivot);
            mPivot = value;
            Vector2 after = NGUIMath.GetPivotOffset(value);
            Transform t = transform;
            Vector3 scale = t.localScale;
            Vector3 pos = t.localPosition;
            pos.x = Mathf.Round(pos.x + (after.x - before.x) * mWidth * scale.x);
            pos.y = Mathf.Round(pos.y + (after.y - before.y) * mHeight * scale.y);
            t.localPosition = pos;
        }
    }

    /// <summary>
    /// The nearest UIPanel on this node or above it, or null.
    /// </summary>
    public UIPanel panel
    {
        get { return UIPanel.Find(transform); }
    }

    /// <summary>
    /// The draw call of the panel that holds this widget; null until that panel has built one.
    /// </summary>
    public UIDrawCall drawCall
    {
        get
        {
            UIPanel p = panel;
            return p != null ? p.drawCall : null;
        }
    }

    /// <summary>
    /// Corners in the node's own space: bottom-left, top-left, top-right, bottom-right.
    /// </summary>
    internal Vector3[] localCorners
    {
        get
        {
            Vector2 po = NGUIMath.GetPivotOffset(mPivot);
            float x0 = -po.x * mWidth;
            float y0 = -po.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new Vector3[]
            {
                new Vector3(x0, y0, 0f),
                new Vector3(x0, y1, 0f),
                new Vector3(x1, y1, 0f),
                new Vector3(x1, y0, 0f),
            };
        }
    }

    /// <summary>
    /// Rounds the position to whole units and the scale to +-1 (sprites without art keep their
    /// size; see UILabel and UITexture for theirs).
    /// </summary>
    public virtual void MakePixelPerfect()
    {
        Transform t = transform;
        Vector3 pos = t.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        pos.z = Mathf.Round(pos.z);
        t.localPosition = pos;
        Vector3 ls = t.localScale;
        t.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
    }

    /// <summary>
    /// Fits the BoxCollider on this node to the widget's rectangle (flat in z).
    /// </summary>
    public void ResizeCollider()
    {
        if (!isActiveAndEnabled)
        {
            return;
        }
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null)
        {
            return;
        }
        Vector3[] corners = localCorners;
        box.center = Vector3.Lerp(corners[0], corners[2], 0.5f);
        box.size = new Vector3(corners[2].x - corners[0].x, corners[2].y - corners[0].y, 0f);
    }
}
