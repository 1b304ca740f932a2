/*
 * Shows one tab of the bag in a grid of slots copied from the item_bag template. InitData clears
 * the old slots, builds the tab's list from BagManager and the item config, and fills at least
 * MinSlotCount slots. It runs again on every Bag_UpdateItem, keeping the current tab. When loaded,
 * the window asks the server for the bag and for the goods orders.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背包：炮台页放炮台道具，道具页放其他道具和能用金币购买的道具；
/// 格子不足 MinSlotCount 个时补空格子，背包变化时重排
/// </summary>
public class UI_Bag : UILayer
{
    const int MinSlotCount = 15;

    public GameObject[] mMenuSelect = new GameObject[2];
    public GameObject[] mMenuNormal = new GameObject[2];
    public UIScrollView mScrollView;
    public UIGrid mGridItem;
    public Item_BagItem item_bag;

    public List<Item_BagItem> mLoadItems = new List<Item_BagItem>();
    BagType mType;

    public void InitData(BagType type)
    {
        mType = type;
        for (int i = 0; i < mMenuSelect.Length; i++)
        {
            // Tab i lights up when i equals (int)type, so BagType's values must follow the slots
            // set in OnNodeAsset: 0 for cannon, 1 for item.
            mMenuSelect[i].SetActive(i == (int)type);
            mMenuNormal[i].SetActive(i != (int)type);
        }

        // 重新生成格子，旧格子不再计时
        foreach (Item_BagItem old in mLoadItems)
        {
            // Destroy only takes effect at the end of the frame, so deactivating hides the slot at
            // once.
            old.gameObject.SetActive(false);
            Destroy(old.gameObject);
        }
        mLoadItems.Clear();

        List<BagItemInfo> infos = GetItemInfos(type);
        // E.g. 4 items give 15 slots, 11 of them empty; 20 items give 20 slots.
        int count = Mathf.Max(MinSlotCount, infos.Count);
        for (int i = 0; i < count; i++)
        {
            Item_BagItem item = AddItem<Item_BagItem>(item_bag, mGridItem.transform);
            item.ui = this;
            mLoadItems.Add(item);
            if (i < infos.Count)
            {
                BagItemInfo info = infos[i];
                // 格子以道具 ID 命名，方便按名字找到
                item.name = "item_bag_" + info.itemId;
                // Purchasable entries have number 0 and show no count.
                string desc = info.number > 0 ? BagManager.GetCountStr((int)info.number) : string.Empty;
                // Marks the cannon whose Value0 matches the launcher id in GameConfig.
                bool is_use = type == BagType.Cannon && GameConfig.GetLCRID() == (uint)info.item.Value0;
                item.SetUp(info, desc, is_use ? "使用中" : string.Empty);
                // 道具已过期时 SetUp 扣掉它，背包已经重排过一次，这一轮的格子作废
                if (!mLoadItems.Contains(item))
                {
                    return;
                }
            }
            else
            {
                item.SetUp(null);
            }
        }
        mGridItem.Reposition();
        mScrollView.ResetPosition();
    }

    /// <summary>
    /// 背包里属于这一页的道具；道具页还列出没有的可购买道具（数量 0）
    /// </summary>
    List<BagItemInfo> GetItemInfos(BagType type)
    {
        List<BagItemInfo> list = new List<BagItemInfo>();
        foreach (tagItem tag in BagManager.ItemList)
        {
            ItemsVo vo = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, tag.ItemID);
            // Keeps launchers only on the cannon page and all other items only on the item page.
            // E.g. a launcher on the item page gives true != false and is skipped. Ids missing
            // from the config are skipped too.
            if (vo == null || ((ItemType)vo.ItemType == ItemType.Launcher) != (type == BagType.Cannon))
            {
                continue;
            }
            list.Add(new BagItemInfo()
            {
                item = vo,
                itemId = tag.ItemID,
                number = tag.Number,
                mItemCode = tag.ItemCode,
                deadTime = tag.DeadTime,
            });
        }
        if (type == BagType.Item)
        {
            foreach (ItemsVo vo in SingleTon<FishConfig>.Instance.Itemconf.Values)
            {
                // Only pay items the player holds none of; owned ones were already added by the
                // loop above.
                if ((ItemType)vo.ItemType == ItemType.PayItem && BagManager.GetItemCount(vo.CfgID) == 0)
                {
                    list.Add(new BagItemInfo() { item = vo, itemId = vo.CfgID });
                }
            }
        }
        return list;
    }

    void OnEventHandle(GameEvent type, object obj)
    {
        InitData(mType);
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        EventManager.RegisterEvent(GameEvent.Bag_UpdateItem, OnEventHandle);
        HttpClient.Send(NetCmdType.SUB_GP_QUERY_BAG_INFO, new CMD_GP_QueryBagInfo()
        {
            UserID = UserManager.UserID,
            MachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode,
        });
        // 实物兑换的订单，兑换时用来显示发货进度
        HttpClient.Send(NetCmdType.SUB_GP_GOODS_GET_LIST, new CMD_GP_AlreadyGetGoodsList()
        {
            UserID = UserManager.UserID,
            MachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode,
        });
    }

    public override void OnExit()
    {
        // Pairs with the registration in OnNodeLoad so no bag update reaches a closed window.
        EventManager.UnRegisterEvent(GameEvent.Bag_UpdateItem, OnEventHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "menu_cannon":
                InitData(BagType.Cannon);
                break;
            case "menu_item":
                InitData(BagType.Item);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "menu_cannon_select":
                mMenuSelect[0] = tf.gameObject;
                break;
            case "menu_cannon":
                mMenuNormal[0] = tf.gameObject;
                break;
            case "menu_item_select":
                mMenuSelect[1] = tf.gameObject;
                break;
            case "menu_item":
                mMenuNormal[1] = tf.gameObject;
                break;
            case "scrollview":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "grid_item":
                mGridItem = tf.GetComponent<UIGrid>();
                break;
            case "item_bag":
                item_bag = BindItem<Item_BagItem>(tf);
                // The template stays hidden; CreateItem activates each copy.
                item_bag.mObj.SetActive(false);
                break;
        }
    }
}
