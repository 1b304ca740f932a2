/*
 * Shows one reward cell for either an item-table row or a fish-fry row. Each InitData overload
 * sets one of vo_item and vo_fry, clears the other, and keeps the count for the info popup that
 * BindClickInfo wires up. Awake runs BindNode, so the widget fields are bound before any InitData
 * call uses them.
 */
using UnityEngine;

/// <summary>
/// 奖励格子：图标、数量和名字。挂在界面的模板节点上，调用方用 Instantiate 复制，
/// 所以在 Awake 里绑定自己的子节点
/// </summary>
public class Item_GetAward : UIItem
{
    public UISprite mSprIcon;
    public UILabel mLbName;
    public UILabel mLbCount;

    public ItemsVo vo_item;
    public YYC_FryVo vo_fry;
    public int mCount;

    void Awake()
    {
        BindNode();
    }

    /// <summary>
    /// count 小于 0 时只显示图标；is_show_name 为 false 时不显示名字
    /// </summary>
    public void InitData(ItemsVo vo, int count, bool is_show_name)
    {
        vo_item = vo;
        vo_fry = null;
        mCount = count;
        // A negative count means icon only: the sprite is set directly, the count label is emptied
        // and BagManager.SetItemInfo is skipped. Zero or more goes through SetItemInfo, which gets
        // both the icon and the count widget.
        if (count < 0)
        {
            mSprIcon.spriteName = vo.ItemIcon;
            mLbCount.text = string.Empty;
        }
        else
        {
            BagManager.SetItemInfo(mSprIcon, mLbCount, vo, count);
        }
        // The name is looked up in StringTable only when asked for; otherwise the label is
        // blanked, so a reused cell drops its old name.
        mLbName.text = is_show_name ? StringTable.GetString(vo.ItemName) : string.Empty;
    }

    /// <summary>
    /// 鱼乐场的鱼苗
    /// </summary>
    public void InitData(YYC_FryVo vo, int count)
    {
        vo_item = null;
        vo_fry = vo;
        mCount = count;
        mSprIcon.spriteName = vo.IconID;
        // The fry overload always shows the name and formats the count with
        // BagManager.GetCountStr; it has no icon-only case for negative counts.
        mLbCount.text = BagManager.GetCountStr(count);
        mLbName.text = StringTable.GetString(vo.Name);
    }

    /// <summary>
    /// 点击格子弹出道具信息
    /// </summary>
    public void BindClickInfo()
    {
        UIEventListener.Get(gameObject).onClick = OnClickInfo;
    }

    void OnClickInfo(GameObject obj)
    {
        // Passes the stored item row and count, and anchors the popup at the cell's world
        // position.
        BagManager.ShowItemInfo(transform.position, vo_item, mCount);
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "item_lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "item_lb_count":
                mLbCount = tf.GetComponent<UILabel>();
                break;
        }
    }
}
