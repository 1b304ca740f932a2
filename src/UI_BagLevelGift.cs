/*
 * Builds a grid of reward cells for a gift's contents, or for any item list passed in, and places
 * it beside a screen position. The gift version turns each configured amount into an item entry,
 * skipping empty ones, then uses the list version. The list version sets the title, clones a
 * hidden template cell once per entry and lays out the grid. Clicking the background closes it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 礼包内容预览，显示在 pos 的另一侧；点背景关闭
/// </summary>
public class UI_BagLevelGift : UILayer
{
    public Transform mTfInfo;
    public UILabel mLbName;
    public UIGrid mGridItem;
    public Item_BagLevelGift item_gift;

    /// <summary>
    /// 礼包配置里的金币、红包券、VIP 点、会员卡、炮台和道具各占一格
    /// </summary>
    public void InitData(GiftVo gift, Vector3 pos)
    {
        List<BagItemInfo> list = new List<BagItemInfo>();
        // The three fixed ids are looked up in the item table like any other item; a zero amount
        // leaves that cell out.
        AddGiftItem(list, 2001, gift.GoldNum);
        AddGiftItem(list, 2027, gift.PhonefareNum);
        AddGiftItem(list, 2003, gift.VIPNum);
        AddGiftItem(list, gift.MemberItem, 1);
        AddGiftItem(list, gift.Launcher, 1);
        if (gift.Items != null)
        {
            // Items and ItemNum are read in step, so ItemNum needs at least as many entries as
            // Items.
            for (int i = 0; i < gift.Items.Length; i++)
            {
                AddGiftItem(list, gift.Items[i], gift.ItemNum[i]);
            }
        }
        InitData(list, string.Empty, pos);
    }

    void AddGiftItem(List<BagItemInfo> list, int item_id, int count)
    {
        // Only a positive id with a positive count makes a cell; zero or negative values on either
        // side are skipped.
        if (item_id > 0 && count > 0)
        {
            ItemsVo vo = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, (uint)item_id);
            list.Add(new BagItemInfo() { item = vo, itemId = vo.CfgID, number = (uint)count });
        }
    }

    public void InitData(List<BagItemInfo> list, string name, Vector3 pos)
    {
        mLbName.text = name;
        // Each cell is a clone of the hidden template, parented to the grid; Reposition then lays
        // them out.
        foreach (BagItemInfo info in list)
        {
            AddItem<Item_BagLevelGift>(item_gift, mGridItem.transform).SetUp(info.item, (int)info.number);
        }
        mGridItem.Reposition();
        BagManager.SetUIPos(mTfInfo, 400, pos);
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
            case "lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "grid_item":
                mGridItem = tf.GetComponent<UIGrid>();
                break;
            case "item_gift":
                item_gift = BindItem<Item_BagLevelGift>(tf);
                // The template stays hidden so only its clones show.
                item_gift.mObj.SetActive(false);
                break;
        }
    }
}
