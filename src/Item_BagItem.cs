/*
 * A single backpack slot: it shows an item's icon, caption, notice badge and, for timed items, a
 * countdown refreshed about once a second. A click picks a path from the item's config: level
 * gifts open a reward preview, unowned pay items open a purchase dialog, and other items open an
 * info panel. That panel calls back into DoEventByType with one of the action codes taken from the
 * item's DoType bytes. SetUp caches the slot's item and count, and the action handlers read them
 * later. UseLauncher also reaches the sibling slots through ui.mLoadItems.
 */
using System.Collections.Generic;
using UnityEngine;


// 背包物品
public class Item_BagItem : UIItem
{
    public UILabel     mlbDesc;
    public UISprite    mSprIcon;
    public GameObject  mSprNotcie;      // 显示背景
    public GameObject  mDesc;           // 显示背景
    public UILabel     mLbNotice;
    /// <summary>
    /// Set by SetUp and read by every click and action handler; it stays null for an empty slot.
    /// </summary>
    BagItemInfo        mItemInfo;
    /// <summary>
    /// A copy of the count taken at SetUp; the batch-use, buy and info paths read this copy rather
    /// than itemInfo.number.
    /// </summary>
    uint               mItemNum;
    
    public UI_Bag      ui;
    
    // 按下计时器
    public float mDownCount = 0;
    // 秒
    float __time = 0;

    /// <summary>
    /// 显示等级礼包
    /// </summary>
    void ShowLevelGift(string giftName)
    {
        // The preview is for the next level's gift, so the lookup key is the current level plus
        // one.
        int lv               = (int)UserManager.UserLv + 1;
        LevelGiftVo level    = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mPlayer, (uint)lv);
        LootVo      loot     = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mLoot, (uint)level.LevelLoot);

        uint[] award_ids = loot.AwardID;

        List<BagItemInfo> awards = new List<BagItemInfo>();

        // Zero entries in AwardID are skipped. Each remaining award adds one entry per item, with
        // ItemCount read at the same index as ItemID. For example, ItemID [a, b] with ItemCount
        // [3, 5] yields two entries with counts 3 and 5.
        for (int i = 0; i < award_ids.Length; i++)
        {
            if (award_ids[i] == 0)
            {
                continue;
            }

            AwardVo award = StaticMn.TryGet(SingleTon<FishConfig>.Instance.AwardConf, award_ids[i]);
            for (int j = 0; j < award.ItemID.Length; j++)
            {
                ItemsVo item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, award.ItemID[j]);

                BagItemInfo item_vo = new BagItemInfo();
                item_vo.item   = item;
                // These entries carry state -1, which marks them apart from the real backpack
                // entries built elsewhere.
                item_vo.state  = -1;
                item_vo.itemId = item.CfgID;
                item_vo.number = award.ItemCount[j];
                awards.Add(item_vo);
            }

        }

        UI_BagLevelGift _ui = UI.EnterUI<UI_BagLevelGift>(GameEnum.All);
        _ui.InitData(awards, giftName, transform.position);
    }

    /// <summary>
    /// 按照方式执行事件
    /// </summary>
    void DoEventByType(byte type, BagItemInfo BagItem, UILayer itemInfoUI)
    {
        // The type codes come from the item's DoType bytes, which OnButtonClick passes to
        // UI_BagItemInfo along with this method as the callback. Code 3 does nothing, and any code
        // above 7 falls through the switch.
        switch (type)
        {
            case 0:
                itemInfoUI.Close();
                break;
            case 1:
                if (BagItem.item.IsBatchUse && mItemNum > 1)
                {
                    // This path passes the cached mItemInfo and mItemNum rather than the BagItem
                    // argument.
                    UI.EnterUI<UI_BagMulUser>(GameEnum.All).InitData(mItemInfo, mItemNum);
                }
                else
                {
                    UseItem(BagItem, itemInfoUI, BagItem.item);
                }
                break;
            case 2:
                // More than one in stock opens a quantity dialog, exactly one sells at once, and
                // zero does nothing.
                if (BagItem.number > 1)
                {
                    UI.EnterUI<UI_BagItemsell>(GameEnum.All).InitData(BagItem);
                }
                else if (BagItem.number > 0)
                {
                    BagManager.ItemSell(BagItem, 1);
                }
                break;
            case 3:
                
                break;
            case 4:
                // Value0 is the number consumed per compose. With Value0 = 3, a count of 7 opens
                // the quantity dialog, 4 composes once, and 2 does nothing.
                if (BagItem.number >= BagItem.item.Value0 * 2)
                {
                    UI.EnterUI<UI_BagItemcompose>(GameEnum.All).InitData(BagItem);
                }
                else if (BagItem.number >= BagItem.item.Value0)
                {
                    BagManager.ItemCompose(BagItem, 1);
                }
                break;
            case 5:
                DoExChangeEvent(BagItem, itemInfoUI);
                break;
            case 6:
                // Code 6 requires VIP level 2 or higher; otherwise only a hint is shown.
                if (UserManager.VIP >= 2)
                {
                    UI.EnterUI<UI_Cardgift>(GameEnum.All).InitData(BagItem);
                }
                else
                {
                    Tools.MessageHint(StringTable.GetString("Tip_172"));
                }
                break;
            case 7:
                UseLauncher();
                itemInfoUI.Close();
                break;
        }
    }

    /// <summary>
    /// 使用炮台
    /// </summary>
    void UseLauncher()
    {
        ItemsVo item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, mItemInfo.itemId);
        if ((ItemType)item.ItemType == ItemType.Launcher)
        {
            // For launcher items, Value0 holds the launcher id that is passed to the lookup and
            // later stored.
            LauncherVo vo = LauncherManager.FindLauncherMin((uint)item.Value0);
            if (vo != null)
            {
                // If the launcher's VIP requirement is above the player's MemberOrder, a hint
                // saying it is not yet unlocked is shown and nothing is stored.
                if (vo.VIPLevel > UserManager.MemberOrder)
                {
                    Tools.MessageHint("暂未解锁");
                }
                else
                {
                    GameConfig.SetLCRID((uint)item.Value0);

                    // Clears the badge on every other filled slot, so only this slot ends up
                    // showing the in-use label. This requires ui to have been assigned.
                    foreach (Item_BagItem _item in ui.mLoadItems)
                    {
                        if (_item.mItemInfo == null)
                        {
                            continue;
                        }

                        _item.SetNotice(null);
                    }

                    SetNotice("使用中");
                }
            }
        }
    }

    /// <summary>
    /// 使用道具
    /// </summary>
    void UseItem(BagItemInfo BagItem, UILayer itemInfoUI, ItemsVo item)
    {
        if ((ItemType)item.ItemType == ItemType.ChangeName)
        {
            itemInfoUI.Close();
            UI.EnterUI<UI_ChangeNickName>(GameEnum.All).InitData(BagItem);
        }
        else if ((ItemType)item.ItemType == ItemType.Speaker)
        {
            itemInfoUI.Close();
            UI.EnterUI<UI_message_user>(GameEnum.All).InitData(BagItem);
        }
        else
        {
            // Every other item type is used one at a time through a server request; the result is
            // not handled in this method.
            CMD_GP_ItemUse cmd = new CMD_GP_ItemUse();
            cmd.ItemNum = 1;
            cmd.ItemID = BagItem.itemId;
            cmd.ItemCode = BagItem.mItemCode;
            cmd.UserID = UserManager.UserID;
            cmd.MachineID = GameUtils.GetMachineID();
            cmd.LogonCode = UserManager.LogonCode;
            SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_ITEM_USE, cmd);
        }
    }

    /// <summary>
    /// 兑换
    /// </summary>
    void DoExChangeEvent(BagItemInfo BagItem, UILayer itemInfoUI)
    {
        // Guest accounts are stopped here, with a message box whose button opens the
        // account-upgrade dialog.
        if (UserManager.IsYouKe)
        {
            Tools.MessageBox("您当前为游客账号，暂时无法使用该功能，请先前往个人信息处升级账号。", () =>
            {
                UI.EnterUI<UI_AccountUpgrade>(GameEnum.All).InitData();
            }, null, "前往");

            return;
        }

        // 查找道具是不是正在兑换
        tagGoodsGet goods = null;

        if (BagManager.ExChangeItemList != null)
        {
            // Value0 of an exchangeable item is its goods id. The search keeps the first pending
            // exchange entry whose GoodsID matches it.
            for (int i = 0; i < BagManager.ExChangeItemList.Length; i++)
            {
                if (BagManager.ExChangeItemList[i].GoodsID == BagItem.item.Value0)
                {
                    goods = BagManager.ExChangeItemList[i];
                    break;
                }
            }
        }

        // 道具已经在兑换
        if (goods != null)
        {
            // Any order status other than 2 shows the progress dialog with courier and order
            // number; status 2 only closes the info panel.
            if (goods.OrderStatus != 2)
            {
                UI.EnterUI<UI_BagExChangeProgress>(GameEnum.All).InitData(StringTable.GetString(BagItem.item.ItemName), goods.ExpressCompany, goods.OrderNumber, BagItem.item.ItemIcon);
            }
            else
            {
                itemInfoUI.Close();
            }
        }
        // 道具没有在兑换
        else
        {
            GoodsVo db_good = StaticMn.TryGet<int, GoodsVo>(SingleTon<FishConfig>.Instance.mGoods, BagItem.item.Value0);
            // A new exchange needs at least the goods' configured invite count; below that only a
            // hint is shown and the panel stays open.
            if (TGMatchManager.mInviteNum < db_good.InviteNum)
            {
                Tools.MessageHint(StringTable.GetString("Tip_116"));
                return;
            }

            itemInfoUI.Close();

            UI.EnterUI<UI_ExChangeAddress>(GameEnum.All).InitData(BagItem.item);
        }
    }

    /// <summary>
    /// 装填物品
    /// </summary>
    public void SetUp(BagItemInfo itemInfo, string desc = "", string noticeStr = "")
    {
        // An empty slot hides all visuals and disables the collider, so clicks on it never reach
        // OnButtonClick.
        if(itemInfo == null)
        {
            mSprIcon.gameObject.SetActive(false);
            mDesc.SetActive(false);
            mSprNotcie.gameObject.SetActive(false);
            GetComponent<BoxCollider>().enabled = false;

            return;
        }

        GetComponent<BoxCollider>().enabled = true;

        mItemInfo = itemInfo;
        mItemNum = itemInfo.number;

        if (string.IsNullOrEmpty(itemInfo.item.ItemIcon))
        {
            mSprIcon.gameObject.SetActive(false);
        }
        else
        {
            mSprIcon.gameObject.SetActive(true);
            mSprIcon.spriteName = itemInfo.item.ItemIcon;
        }

        if (string.IsNullOrEmpty(desc))
        {
            mDesc.SetActive(false);
        }
        else
        {
            mDesc.SetActive(true);
            mlbDesc.text = desc;
        }

        // Called even when noticeStr is empty, so a badge left from an earlier SetUp is cleared.
        SetNotice(noticeStr);

        // Items with a deadline write their countdown text into mlbDesc at once, replacing the
        // desc text.
        if (mItemInfo.deadTime > 0)
        {
            RefershTime();
        }
    }

    /// <summary>
    /// 设置提示
    /// </summary>
    public void SetNotice(string noticeStr)
    {
        // An empty or null string hides the badge; UseLauncher passes null to clear other slots.
        if(string.IsNullOrEmpty(noticeStr))
        {
            mSprNotcie.gameObject.SetActive(false);
        } else
        {
            mSprNotcie.gameObject.SetActive(true);
            mLbNotice.text = noticeStr;
        }
    }

    /// <summary>
    /// 刷新时间
    /// </summary>
    void RefershTime()
    {
        uint now = TimeManager.LocalTime;
        if (mItemInfo.deadTime > now)
        {
            // now is reused to hold the seconds left. Above 86400 it shows whole days, so 200000
            // seconds gives 2. Otherwise it shows H:MM:SS, so 3725 seconds gives 1:02:05 and
            // exactly 86400 gives 24:00:00.
            now = mItemInfo.deadTime - now;

            if (now > 24 * 3600)
            {
                mlbDesc.text = string.Format("剩余{0}天", now / (24 * 3600));
            }
            else
            {
                mlbDesc.text = string.Format("{0}:{1:00}:{2:00}", now / 3600, now / 60 % 60, now % 60);
            }
        }
        else
        {
            // Once the deadline has passed, the full count is reported as removed by passing a
            // negative delta.
            BagManager.UpdateItemCount(mItemInfo.mItemCode, -(int)mItemInfo.number);
        }
    }

    void Update()
    {
        if (mItemInfo != null && mItemInfo.deadTime > 0)
        {
            __time += Time.deltaTime;
            if (__time > 1.0f)
            {
                // Resetting to zero rather than subtracting one drops the leftover fraction, so
                // each refresh lands slightly more than a second after the last.
                __time = 0;
                // 刷新时间
                RefershTime();
            }
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        if (obj == gameObject)
        {
            if ((mItemInfo == null) || (mItemInfo.item == null))
            {
                return;
            }     
            
            // The checks run in a fixed order: level gift first, then an unowned pay item, and
            // only then the DoType dispatch.
            if((ItemType)mItemInfo.item.ItemType == ItemType.LevelGift)
            {
                ShowLevelGift(StringTable.GetString(mItemInfo.item.ItemName));
                return;
            }

            if ((mItemNum == 0) && ((ItemType)mItemInfo.item.ItemType == ItemType.PayItem))//购买
            {
                UI.EnterUI<UI_Bagbuy>(GameEnum.All).InitData(mItemInfo.item);
                return;
            }

            byte[] doType = mItemInfo.item.DoType;
            // A single DoType of 0 shows plain item info, and a single nonzero code shows the
            // action panel with one button, the second code being 0. Two codes show two buttons.
            // Any other length, empty included, falls back to plain info.
            if (doType.Length == 1)
            {
                // 查看
                if (doType[0] == 0)
                {
                    BagManager.ShowItemInfo(transform.position, mItemInfo.item, (int)mItemNum);
                }else{
                    UI_BagItemInfo ui = UI.EnterUI<UI_BagItemInfo>(GameEnum.All);
                    ui.InitData(transform.position, mItemInfo, (int)mItemNum, doType[0], 0, DoEventByType);
                }
            }
            else if (doType.Length == 2)
            {
                UI_BagItemInfo ui = UI.EnterUI<UI_BagItemInfo>(GameEnum.All);
                ui.InitData(transform.position, mItemInfo, (int)mItemNum, doType[0], doType[1], DoEventByType);
            }
            else
            {
                BagManager.ShowItemInfo(transform.position, mItemInfo.item, (int)mItemNum);
            }
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        // Binds each named child node of the prefab to its widget field.
        switch (name)
        {
            case "lb_desc":
                mlbDesc = tf.GetComponent<UILabel>();
                break;
            case "spr_notice":
                mSprNotcie = tf.gameObject;
                break;
            case "spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "spr_desc":
                mDesc = tf.gameObject;
                break;
            case "lb_notice":
                mLbNotice = tf.GetComponent<UILabel>();
                break;
        }
    }
}
