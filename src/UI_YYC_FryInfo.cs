/*
 * Shows a fry's icon, name, level and gold output in a window closed by its close button or
 * background. The info node is bound here and positioned by UI_YYC_FryPreview.
 */
using UnityEngine;

/// <summary>
/// 鱼苗图鉴详情：图标、名字、等级和产出
/// </summary>
public class UI_YYC_FryInfo : UILayer
{
    public Transform mTfInfo;
    public UISprite mSprFish;
    public UILabel mLbName;
    public UILabel mLbLevel;
    public UILabel mLbGain;

    public void InitData(YYC_FryVo vo)
    {
        mSprFish.spriteName = vo.IconID;
        // Sizes the sprite to the icon's own pixel size, since the name is set just above.
        mSprFish.MakePixelPerfect();
        mLbName.text = StringTable.GetString(vo.Name);
        mLbLevel.text = string.Format("{0}级", vo.Level);
        // GainCD 60 and GainGold 100 give 每60秒产出100金币.
        mLbGain.text = string.Format("每{0}秒产出{1}金币", vo.GainCD, vo.GainGold);
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            // Both the close button and the background close it.
            case "btn_close":
            case "spr_bg":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "info":
                mTfInfo = tf;
                break;
            case "spr_fish":
                mSprFish = tf.GetComponent<UISprite>();
                break;
            case "lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "lb_level":
                mLbLevel = tf.GetComponent<UILabel>();
                break;
            case "lb_gain":
                mLbGain = tf.GetComponent<UILabel>();
                break;
        }
    }
}
