/*
 * Fills one fish cell of the illustrated guide from a FishBookVo: the sprite by name, the name
 * through StringTable and the multiple shown as "N倍".
 */
using UnityEngine;

/// <summary>
/// 图鉴里的一条鱼：图标、名字和倍数
/// </summary>
public class Item_TuJian_Fish : UIItem
{
    public UISprite mSprFish;
    public UILabel mLbName;
    public UILabel mLbMul;

    public void InitData(FishBookVo vo)
    {
        mSprFish.spriteName = vo.Icon;
        // Resizes the sprite to its own pixel size, so fish icons of different sizes keep their
        // proportions.
        mSprFish.MakePixelPerfect();
        mLbName.text = StringTable.GetString(vo.Name);
        mLbMul.text = string.Format("{0}倍", vo.Multiple);
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_spr_fish":
                mSprFish = tf.GetComponent<UISprite>();
                break;
            case "item_lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "item_lb_mul":
                mLbMul = tf.GetComponent<UILabel>();
                break;
        }
    }
}
