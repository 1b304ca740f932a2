// Stand-in for NGUI: UIPanel, the container that clips and batches the widgets below it. Holds
// alpha, clipping mode, the clip region (centre x,y and size z,w), its offset and softness; the
// view size is the clip size when clipping, else the screen. Keeps one UIDrawCall per active
// panel (see UIDrawCall), refreshed at LateUpdate. Doesn't: render, clip, sort by depth.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    private static readonly List<UIPanel> sList = new List<UIPanel>();

    [SerializeField] protected float mAlpha = 1f;
    [SerializeField] protected UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] protected Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] protected Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] protected Vector2 mClipOffset = Vector2.zero;

    private UIDrawCall mDrawCall;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public UIDrawCall.Clipping clipping
    {
        get { return mClipping; }
        set { mClipping = value; }
    }

    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    public Vector2 clipSoftness
    {
        get { return mClipSoftness; }
        set { mClipSoftness = value; }
    }

    /// <summary>
    /// The region actually clipped: centre moved by the clip offset, size as GetViewSize.
    /// </summary>
    public Vector4 finalClipRegion
    {
        get
        {
            Vector2 size = GetViewSize();
            if (mClipping != UIDrawCall.Clipping.None)
            {
                return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, size.x, size.y);
            }
            return new Vector4(0f, 0f, size.x, size.y);
        }
    }

    public float height
    {
        get { return GetViewSize().y; }
    }

    public Vector2 GetViewSize()
    {
        if (mClipping != UIDrawCall.Clipping.None)
        {
            return new Vector2(mClipRange.z, mClipRange.w);
        }
        return new Vector2(Screen.width, Screen.height);
    }

    internal UIDrawCall drawCall
    {
        get { return mDrawCall; }
    }

    /// <summary>
    /// The nearest UIPanel on t or above it, or null.
    /// </summary>
    internal static UIPanel Find(Transform t)
    {
        while (t != null)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null)
            {
                return p;
            }
            t = t.parent;
        }
        return null;
    }

    void OnEnable()
    {
        sList.Add(this);
    }

    void OnDisable()
    {
        sList.Remove(this);
    }

    void LateUpdate()
    {
        int queue = 3000 + sList.IndexOf(this);
        bool changed = false;
        if (mDrawCall == null)
        {
            mDrawCall = new UIDrawCall();
            changed = true;
        }
        if (mDrawCall.renderQueue != queue)
        {
            mDrawCall.renderQueue = queue;
            changed = true;
        }
        if (changed)
        {
            UIDrawCall.RaiseChange(mDrawCall);
        }
    }
}
