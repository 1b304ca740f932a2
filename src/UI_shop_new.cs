/*
 * Shop window with a gold tab (page 0, recharge packs from ShopManager with UseType 1) and a
 * ticket tab (page 1, FishConfig exchange entries). InitData records whether only the gold tab may
 * show, then opens page 0. Each SetMenu call destroys the listed entries, clones the hidden
 * item_shop template once per matching record and lays out the grid again. SetMenu relies on the
 * nodes that OnNodeAsset binds. While the window is loaded, a pay-list update rebuilds the gold
 * page.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 商城：金币页是充值礼包（UseType 1），红包券页是用红包券兑换的礼包道具
/// </summary>
public class UI_shop_new : UILayer
{
    /// <summary>
    /// Index 0 is the gold tab and 1 the ticket tab; the select object shows on the current tab and
    /// the normal object on the other.
    /// </summary>
    public GameObject[] mMenuSelect = new GameObject[2];
    public GameObject[] mMenuNormal = new GameObject[2];
    public UIScrollView mScrollView;
    public UIGrid mGridItem;
    public Item_Shop item_shop;

    List<Item_Shop> mItemList = new List<Item_Shop>();
    bool mIsGoldOnly;
    /// <summary>
    /// Remembered so that a pay update rebuilds the gold page only while it is showing.
    /// </summary>
    int mMenu;

    /// <summary>
    /// is_gold_only：从大厅以外（英雄大厅、鱼乐场）打开时只有金币页
    /// </summary>
    public void InitData(bool is_gold_only)
    {
        mIsGoldOnly = is_gold_only;
        SetMenu(0);
    }

    void SetMenu(int menu)
    {
        mMenu = menu;
        for (int i = 0; i < mMenuSelect.Length; i++)
        {
            // In gold-only mode the ticket tab hides completely; with menu 0 only mMenuSelect[0]
            // shows.
            bool is_show = i == 0 || !mIsGoldOnly;
            mMenuSelect[i].SetActive(is_show && i == menu);
            mMenuNormal[i].SetActive(is_show && i != menu);
        }

        // Destroy takes effect only at frame end, so deactivating hides the old entries at once.
        foreach (Item_Shop old in mItemList)
        {
            old.gameObject.SetActive(false);
            Destroy(old.gameObject);
        }
        mItemList.Clear();

        if (menu == 0)
        {
            foreach (PayItem pay in ShopManager.GetPayList())
            {
                if (pay.UseType == 1)
                {
                    AddShopItem().InitData(pay);
                }
            }
        }
        else
        {
            foreach (ExchangeItemsVo vo in SingleTon<FishConfig>.Instance.mExchangeItems.Values)
            {
                ItemsVo item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, (uint)vo.Item);
                // Lists only entries with IsShow false whose item has ItemType 15.
                if (!vo.IsShow && item.ItemType == 15)
                {
                    AddShopItem().InitData(vo);
                }
            }
        }
        mGridItem.Reposition();
        mScrollView.ResetPosition();
    }

    Item_Shop AddShopItem()
    {
        // The clone goes under the grid and is tracked so the next SetMenu destroys it.
        Item_Shop item = AddItem<Item_Shop>(item_shop, mGridItem.transform);
        mItemList.Add(item);
        return item;
    }

    void OnEventHandle(GameEvent type, object obj)
    {
        if (mMenu == 0)
        {
            SetMenu(0);
        }
    }

    public override void OnNodeLoad()
    {
        // Non-720 layouts scale the window by 1.5; the event registered here is removed in OnExit.
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        EventManager.RegisterEvent(GameEvent.Hall_PayUpdate, OnEventHandle);
    }

    public override void OnExit()
    {
        EventManager.UnRegisterEvent(GameEvent.Hall_PayUpdate, OnEventHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        // menu_gold and menu_ticket name the unselected tab objects, so a click on the tab already
        // selected matches no case.
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "menu_gold":
                SetMenu(0);
                break;
            case "menu_ticket":
                SetMenu(1);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "menu_gold_select":
                mMenuSelect[0] = tf.gameObject;
                break;
            case "menu_gold":
                mMenuNormal[0] = tf.gameObject;
                break;
            case "menu_ticket_select":
                mMenuSelect[1] = tf.gameObject;
                break;
            case "menu_ticket":
                mMenuNormal[1] = tf.gameObject;
                break;
            case "scrollview":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "grid_item":
                mGridItem = tf.GetComponent<UIGrid>();
                break;
            case "item_shop":
                item_shop = BindItem<Item_Shop>(tf);
                item_shop.mObj.SetActive(false);
                break;
        }
    }
}
