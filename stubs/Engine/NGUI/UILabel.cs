// Stand-in for NGUI: UILabel, a widget showing text. Holds the text, font size, overflow mode
// and the project's own IsGray switch. No font is drawn: the printed size is estimated (a
// character above U+00FF is fontSize wide, any other half of it, one line is fontSize high,
// NGUI colour/style codes such as [ff0000] or [-] take no room). With ResizeFreely the widget
// takes that size whenever the text changes, with ResizeHeight only the height; the stand-in
// starts in ResizeFreely (a view cannot set it), so label.width follows the text.
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    private static readonly Regex sSymbols = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuc]|/?sub|/?sup|url=[^\]]*|/url)\]");

    [SerializeField] protected string mText = "";
    [SerializeField] protected int mFontSize = 16;
    [SerializeField] protected Overflow mOverflow = Overflow.ResizeFreely;
    [SerializeField] protected bool mIsGray;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            ProcessText();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set
        {
            mFontSize = value;
            ProcessText();
        }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set
        {
            mOverflow = value;
            ProcessText();
        }
    }

    /// <summary>
    /// The project's addition to NGUI: true draws the text greyed.
    /// </summary>
    public bool IsGray
    {
        get { return mIsGray; }
        set { mIsGray = value; }
    }

    /// <summary>
    /// The estimated size of the printed text.
    /// </summary>
    public Vector2 printedSize
    {
        get
        {
            string[] lines = sSymbols.Replace(mText, "").Split('\n');
            float widest = 0f;
            foreach (string line in lines)
            {
                float w = 0f;
                foreach (char c in line)
                {
                    w += c > 0xff ? mFontSize : mFontSize * 0.5f;
                }
                widest = Mathf.Max(widest, w);
            }
            return new Vector2(widest, lines.Length * mFontSize);
        }
    }

    public override void MakePixelPerfect()
    {
        ProcessText();
        base.MakePixelPerfect();
    }

    private void ProcessText()
    {
        if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight)
        {
            return;
        }
        Vector2 size = printedSize;
        if (mOverflow == Overflow.ResizeFreely)
        {
            mWidth = Mathf.Max(2, Mathf.CeilToInt(size.x));
        }
        mHeight = Mathf.Max(2, Mathf.CeilToInt(size.y));
    }
}
