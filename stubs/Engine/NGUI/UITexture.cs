// Stand-in for NGUI: UITexture, a widget showing a whole texture. Holds the texture and its UV
// rectangle; MakePixelPerfect sizes the widget to the shown part of the texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    [SerializeField] protected Texture mTexture;
    [SerializeField] protected Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public Rect uvRect
    {
        get { return mRect; }
        set { mRect = value; }
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture == null)
        {
            return;
        }
        int w = Mathf.RoundToInt(mTexture.width * mRect.width);
        int h = Mathf.RoundToInt(mTexture.height * mRect.height);
        mWidth = w;
        mHeight = h;
    }
}
