// Stand-in for NGUI: UISprite, a widget showing one sprite of an atlas by name. Holds the
// sprite name and the project's own IsGray switch (the greyed look of a disabled button); there
// is no atlas or art, so MakePixelPerfect keeps the current size.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    [SerializeField] protected string mSpriteName;
    [SerializeField] protected bool mIsGray;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    /// <summary>
    /// The project's addition to NGUI: true draws the sprite greyed.
    /// </summary>
    public bool IsGray
    {
        get { return mIsGray; }
        set { mIsGray = value; }
    }
}
