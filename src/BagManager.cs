/*
 * Keeps the player's bag as a static list of tagItem entries and applies server replies to it. The
 * same replies also update the user's gold, insure, ticket and membership values and the exchange
 * goods list. After a change, it raises an EventManager event so views can refresh. Sell and
 * compose requests are built here and sent over HTTP, and item results arrive through the two
 * OnItemNotify overloads. Some paths match bag entries by ItemID and others by ItemCode. The
 * helpers at the end format counts, choose category labels and position an info panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BagManager
{
    /// <summary>
    /// Rebuilt wholesale by SetItemList and patched in place by the update and notify methods;
    /// entry order follows the server's list.
    /// </summary>
    public static List<tagItem> ItemList = new List<tagItem>();
    public static Dictionary<uint, uint> mDicLauncher = new Dictionary<uint, uint>();
    public static tagGoodsGet[] ExChangeItemList;
    public static CMD_GP_ChangeNickNameRet mChangeNickNameResult;
    public static void SetItemList(CMD_UserBagInfo cmd)
    {
        // Clear before AddRange makes each full refresh replace the bag, dropping any local
        // patches made since the last one.
        ItemList.Clear();
        ItemList.AddRange(cmd.ItemList);
        EventManager.Notifiy(GameEvent.Bag_UpdateItem);
    }
    //获取道具数量
    public static uint GetItemCount(uint itemID)
    {
        // Returns the Number of the first entry with this ID; an item not in the bag counts as 0.
        foreach (var item in ItemList)
        {
            if (item.ItemID == itemID)
            {
                return item.Number;
            }
        }
        return 0;
    }

    //修改道具数量
    public static void UpdateItemCount(string item_code, int add)
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i].ItemCode == item_code)
            {
                // The arithmetic is done in int so a negative add can go below zero; for example,
                // holding 3 with add -3 gives 0, and the entry is removed rather than stored.
                int num = (int)ItemList[i].Number;
                num += add;
                if (num > 0)
                {
                    ItemList[i].Number = (uint)num;
                }
                else
                {
                    ItemList.RemoveAt(i);
                }

                break;
            }
        }

        // This event fires even when no entry had the code and nothing changed.
        EventManager.Notifiy(GameEvent.Bag_UpdateItem);
    }

    public static void SetChangeNickNameResult(CMD_GP_ChangeNickNameRet ret)
    {
        mChangeNickNameResult = ret;
        EventManager.Notifiy(GameEvent.ChangeNickName);
    }

    //设置兑换物品
    public static void SetExChangeItemList(CMD_GP_GetGoodsList_Ret cmd)
    {
        // The invite count arrives in the goods-list reply and is kept on TGMatchManager.
        TGMatchManager.mInviteNum = cmd.InviteNum;
        ExChangeItemList = cmd.GoodList;
        EventManager.Notifiy(GameEvent.Bag_GetExChangeItem);
    }

    //金币道具添加
    public static void AddGoldItem(ItemsVo item, uint count, bool refersh)
    {
        // Type 1 adds Value0 × count to insure, type 9 adds it to tickets, and any other type is
        // ignored. refersh only decides whether the user-info event fires.
        if (item.ItemType == 1)
        {
            long gold = item.Value0*count;
            UserManager.UserInsure += gold;
            if (refersh)
                EventManager.Notifiy(GameEvent.Hall_UserInfoChange);
        }
        else if (item.ItemType == 9)
        {
            long ticket = item.Value0 * count;
            UserManager.UserTicket += ticket;
            if (refersh)
                EventManager.Notifiy(GameEvent.Hall_UserInfoChange);
        }
    }

    //道具操作返回
    public static void OnItemNotify(CMD_GP_GameItemUseRet cmd)
    {
        if (cmd.ResultCode == 0)
        {
            // The config row is fetched before the scan because the OperType 2 purchase below
            // charges its SalePrice.
            ItemsVo item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, cmd.ItemID);

            var is_find = false;
            for (int i = 0; i < ItemList.Count; i++)
            {
                if (ItemList[i].ItemID == cmd.ItemID)
                {
                    // OperType 0 and 1 take items out, and a reply count at or above the held
                    // number removes the entry. Any other OperType adds to the held count.
                    if (cmd.OperType == 0 || cmd.OperType == 1)
                    {
                        if (ItemList[i].Number > cmd.ItemNum)
                        {
                            ItemList[i].Number -= cmd.ItemNum;
                        }
                        else
                        {
                            ItemList.RemoveAt(i);
                        }
                    }
                    else
                    {
                        ItemList[i].Number += cmd.ItemNum;
                    }
                    is_find = true;
                    break;
                }
            }

            // OperType 2 is a purchase: an entry is created if the scan found none, and gold drops
            // by SalePrice × ItemNum; for example, 50 × 3 costs 150.
            if (cmd.OperType == 2)
            {
                if (!is_find)
                {
                    ItemList.Add(new tagItem() {ItemID = cmd.ItemID, Number = cmd.ItemNum});
                }
                UserManager.UserGold -= item.SalePrice*cmd.ItemNum;
                EventManager.Notifiy(GameEvent.Hall_UserInfoChange);
            }

            if (cmd.OperType == 1)
            {
                Tools.MessageHint("赠送成功");
            }

            EventManager.Notifiy(GameEvent.Bag_UpdateItem);
        }
        else
        {
            // A nonzero ResultCode leaves the bag and gold untouched and shows the server's
            // message.
            Tools.MessageBox(cmd.DescribeString);
        }
    }
    //物品通知
    public static void OnItemNotify(CMD_GP_Item_Notify cmd)
    {
        if (cmd.ResultCode == 0)
        {
            // UserItem runs first, so membership days or insure gold from the item are applied
            // before the bag entry is synced.
            ItemsVo item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, cmd.ItemInfo.ItemID);
            UserItem(item, cmd.ItemCount, true);

            for (int i = 0; i < ItemList.Count; i++)
            {
                // Matched by ItemCode, and the server's Number overwrites the local count instead
                // of adding to it; a Number of 0 removes the entry.
                if (ItemList[i].ItemCode == cmd.ItemInfo.ItemCode)
                {
                    if (cmd.ItemInfo.Number == 0)
                        ItemList.RemoveAt(i);
                    else
                        ItemList[i].Number = cmd.ItemInfo.Number;
                    break;
                }
            }

            //刷新道具消息
            if (cmd.ItemOperType == 0)
            {
                // For ItemOperType 0 on a type-20 item, the whole bag is requested again from the
                // server instead of being patched here.
                if (item.ItemType == 20)
                {
                    CMD_GP_QueryBagInfo send_cmd = new CMD_GP_QueryBagInfo();
                    send_cmd.MachineID = GameUtils.GetMachineID();
                    send_cmd.UserID = UserManager.UserID;
                    send_cmd.LogonCode = UserManager.LogonCode;
                    HttpClient.Send(NetCmdType.SUB_GP_QUERY_BAG_INFO, send_cmd);
                }
            }
            EventManager.Notifiy(GameEvent.Bag_UpdateItem);
        }
        else
        {
            Tools.MessageBox(cmd.DescribeString);
        }
    }

    //使用不同类型
    public static void UserItem(ItemsVo item, int count, bool is_tip)
    {
        // Type 12 is membership: Value0 is the member order and Value1 is the days per unit, so
        // count 2 with Value1 30 adds 60 days. Type 1 puts Value0 × count gold into insure, and
        // other types do nothing here.
        if (item.ItemType == 12)
        {
            int add_day = item.Value1 * count;
            //同等级会员
            if (UserManager.MemberOrder == 0 || UserManager.MemberOrder < (byte)item.Value0)
            {
                // With no membership, or a lower order, the new order replaces it and the end date
                // restarts from today plus the days.
                UserManager.MemberOrder = (byte)item.Value0;
                DateTime d = TimeManager.Now.AddDays((double)add_day);

                UserManager.MemberEndDay.Year = (ushort)d.Year;
                UserManager.MemberEndDay.Month = (ushort)d.Month;
                UserManager.MemberEndDay.Day = (ushort)d.Day;
            }
            else if (UserManager.MemberOrder == (byte)item.Value0)
            {
                // At the same order, the days extend from the stored end date, even if that date
                // is already past.
                DateTime cd = new DateTime(UserManager.MemberEndDay.Year, UserManager.MemberEndDay.Month, UserManager.MemberEndDay.Day);
                DateTime d = cd.AddDays((double)add_day);
                UserManager.MemberEndDay.Year = (ushort)d.Year;
                UserManager.MemberEndDay.Month = (ushort)d.Month;
                UserManager.MemberEndDay.Day = (ushort)d.Day;
            }

            // A current order above Value0 matches neither branch, so the membership is unchanged
            // while this message still shows.
            if (is_tip)
            {
                Tools.MessageBox(string.Format("恭喜获得{0}天{1}会员", add_day, ConstValue.VIPName[item.Value0]));
            }
            EventManager.Notifiy(GameEvent.Hall_UserInfoChange);
        }
        else if (item.ItemType == 1)
        {
            long gold = item.Value0 * count;
            UserManager.UserInsure += gold;
            if (is_tip)
            {
                Tools.MessageBox(string.Format("获得{0}金币已放入保险箱", gold));
            }
            EventManager.Notifiy(GameEvent.Hall_UserInfoChange);
        }
    }

    //出售道具
    public static void ItemSell(BagItemInfo info, int count)
    {
        Tools.ShowLoad("出售中...", 6);
        // Bag items are sold through HttpServer with their ItemCode. Other items are sent as a
        // game-item use with OperType 0, which is the take-out case in the ItemUseRet handler
        // above.
        if (info.item.IsBagItem)
        {
            SingleTon<HttpServer>.Instance.Send<CMD_GP_ItemSell>(NetCmdType.SUB_GP_ITEM_SELL, new CMD_GP_ItemSell()
            {
                ItemNum = (uint)count,
                ItemID = info.itemId,
                ItemCode = info.mItemCode,
                UserID = UserManager.UserID,
                MachineID = GameUtils.GetMachineID(),
                LogonCode = UserManager.LogonCode,
            });
        }
        else
        {
            HttpClient.Send(NetCmdType.SUB_GP_GAME_ITEM_USE, new CMD_GP_GameItemUse()
            {
                UserID = UserManager.UserID,
                OperType = 0,
                ItemNum = (uint)count,
                ItemID = info.itemId,
                Para = 0,
                MachineID = GameUtils.GetMachineID(),
                LogonCode = UserManager.LogonCode
            });
        }
    }

    //合成道具
    public static void ItemCompose(BagItemInfo info, int count)
    {
        Tools.ShowLoad("合成中...", 6);
        // ItemNum is count scaled by the item's Value0; for example, count 2 and Value0 5 send 10.
        SingleTon<HttpServer>.Instance.Send<CMD_GP_ItemUse>(NetCmdType.SUB_GP_ITEM_USE, new CMD_GP_ItemUse()
        {
            ItemNum = (uint)(count * info.item.Value0),
            ItemID = info.itemId,
            ItemCode = info.mItemCode,
            UserID = UserManager.UserID,
            MachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode,
        });
    }

    /// <summary>
    /// Maps ItemType to a category label. Types 1 and 9 share a label, as do 4, 7 and 10, and any
    /// unlisted type gets the fallback label.
    /// </summary>
    public static string GetItemType(int type)
    {
        switch (type)
        {
            case 1:
            case 9:
                return "货币";
            case 14:
                return "宝箱";
            case 2:
                return "技能";
            case 3:
                return "炮台";
            case 4:
            case 7:
            case 10:
                return "英雄";
            case 21:
                return "道具碎片";
            case 13:
                return "活动";
        }
        return "特殊";
    }

    /// <summary>
    /// Converts world_pos into the parent's local space and places the panel on the opposite side.
    /// The split is at x -180 for the 720 layout and -250 otherwise, and the shift is scaled by
    /// width/400. It then clamps y to ±140 or ±210.
    /// </summary>
    public static void SetUIPos(Transform tf, int width, Vector3 world_pos)
    {
        Vector3 cur_pos = tf.parent.InverseTransformPoint(world_pos);
        int offset;
        if (GameConfig.IsUI720)
        {
            if (cur_pos.x > -180)
            {
                offset = -250;
            }
            else
            {
                offset = 250;
            }
        }
        else
        {
            if (cur_pos.x > -250)
            {
                offset = -376;
            }
            else
            {
                offset = 376;
            }
        }
        // Integer math: in the 720 layout, x -100 with width 300 gives -250 × 300 / 400 = -187, so
        // x becomes -287.
        cur_pos.x += offset*width/400;

        int ymax = 140;
        if (!GameConfig.IsUI720)
        {
            ymax = 210;
        }

        if (cur_pos.y > ymax)
        {
            cur_pos.y = ymax;
        }
        else if (cur_pos.y < -ymax)
        {
            cur_pos.y = -ymax;
        }
        tf.localPosition = cur_pos;
    }

    public static void SetItemInfo(UISprite spr_icon, UILabel lb_count, ItemsVo vo, int count)
    {
        // Gold items show the gold icon and the amount Value0 × count instead of the item count.
        if (vo.ItemType == 1)
        {
            spr_icon.spriteName = "item_gold";
            lb_count.text = SetItemCount(vo, count*vo.Value0);
        }
        else
        {
            spr_icon.spriteName = vo.ItemIcon;
            lb_count.text = SetItemCount(vo, count);
        }
    }

    public static string SetItemCount(ItemsVo vo, int count)
    {
        return GetCountStr((int)count);
    }

    public static string GetCountStr(int count)
    {
        // Only exact multiples of 10000 use the ten-thousand unit: 30000 gives x3万, while 15000
        // stays x15000.
        if (count >= 10000 && (count%10000) == 0)
        {
            return string.Format("x{0}万", count/10000);
        }
        return string.Format("x{0}", count);
    }

    public static void ShowItemInfo(Vector3 pos, ItemsVo vo, int count)
    {
        // Type 15 opens the level gift panel for the gift whose ID is Value0; every other type
        // opens the generic info panel at pos.
        if (vo.ItemType == 15)
        {
            UI.EnterUI<UI_BagLevelGift>(GameEnum.All).InitData(StaticMn.TryGet(SingleTon<FishConfig>.Instance.mGift, vo.Value0), pos);
        }
        else
            UI.EnterUI<UI_BagItemInfo_2>(GameEnum.All).InitData(pos, vo, count);
    }
}
