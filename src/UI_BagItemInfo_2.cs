/*
 * Fills a floating item card with icon, name, type, count and description, then places it relative
 * to a screen position. Labels are bound by node name in OnNodeAsset before InitData runs.
 * Clicking the background is the only way it closes; subclasses handle their own buttons first and
 * pass the rest here.
 */
using UnityEngine;

/// <summary>
/// 道具信息：图标、名字、类型、数量和说明，显示在 pos 的另一侧；点背景关闭
/// </summary>
public class UI_BagItemInfo_2 : UILayer
{
    public Transform mTfInfo;
    public UISprite mSprIcon;
    public UILabel mLbName;
    public UILabel mLbType;
    public UILabel mLbCount;
    public UILabel mLbDesc;

    /// <summary>
    /// count 小于 0 时不显示数量
    /// </summary>
    public void InitData(Vector3 pos, ItemsVo vo, int count)
    {
        // A negative count sets only the icon and blanks the count; zero or more hands the icon,
        // count label and count to BagManager.SetItemInfo.
        if (count < 0)
        {
            mSprIcon.spriteName = vo.ItemIcon;
            mLbCount.text = string.Empty;
        }
        else
        {
            BagManager.SetItemInfo(mSprIcon, mLbCount, vo, count);
        }
        mLbName.text = StringTable.GetString(vo.ItemName);
        mLbType.text = BagManager.GetItemType(vo.ItemType);
        mLbDesc.text = StringTable.GetString(vo.ItemDec);
        // Placement is done by BagManager.SetUIPos with a fixed 400 and the caller's position,
        // after the text is filled in.
        BagManager.SetUIPos(mTfInfo, 400, pos);
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            // Layouts not built for 720 are scaled up by half, so 1.0 becomes 1.5 on every axis.
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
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
            case "spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "lb_type":
                mLbType = tf.GetComponent<UILabel>();
                break;
            case "lb_count":
                mLbCount = tf.GetComponent<UILabel>();
                break;
            case "lb_desc":
                mLbDesc = tf.GetComponent<UILabel>();
                break;
        }
    }
}
