// Stand-in for NGUI: UIProgressBar. Holds value (0..1) and shows it as the fill amount of the
// foreground sprite. The foreground is the first widget below the bar's node (or, with none, the
// bar's own widget) unless set. Doesn't: thumbs, steps, dragging.
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;

    public UIWidget foregroundWidget
    {
        get
        {
            if (mFG == null)
            {
                foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
                {
                    if (w.gameObject != gameObject)
                    {
                        mFG = w;
                        break;
                    }
                }
                if (mFG == null)
                {
                    mFG = GetComponent<UIWidget>();
                }
            }
            return mFG;
        }
        set { mFG = value; }
    }

    public float value
    {
        get { return mValue; }
        set
        {
            mValue = Mathf.Clamp01(value);
            UIBasicSprite sprite = foregroundWidget as UIBasicSprite;
            if (sprite != null)
            {
                sprite.fillAmount = mValue;
            }
        }
    }
}
