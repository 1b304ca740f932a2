/*
 * Fills one cannon cell of the guide from a LauncherBookVo; both the name and the description are
 * StringTable keys.
 */
using UnityEngine;

/// <summary>
/// 图鉴里的一门炮台：图标、名字和说明
/// </summary>
public class Item_TuJian_Launcher : UIItem
{
    public UISprite mSprLauncher;
    public UILabel mLbName;
    public UILabel mLbDesc;

    public void InitData(LauncherBookVo vo)
    {
        mSprLauncher.spriteName = vo.Icon;
        // Resizes to the new sprite's native pixel size, so cannon icons of different sizes keep
        // their proportions.
        mSprLauncher.MakePixelPerfect();
        mLbName.text = StringTable.GetString(vo.Name);
        mLbDesc.text = StringTable.GetString(vo.Desc);
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_spr_launcher":
                mSprLauncher = tf.GetComponent<UISprite>();
                break;
            case "item_lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "item_lb_desc":
                mLbDesc = tf.GetComponent<UILabel>();
                break;
        }
    }
}
