using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

/// <summary>
/// The bag (sample: cannons 3006 and the locked 3011; items 3001 rename, 3002 speaker x5 until 2030,
/// 3010 gift run out, 3003 member card x2, 3004 gold pack, 3005 level gift, 3007 fragments x25,
/// 3008/3014 prizes, 3013 rage card; 3009 and 3012 to buy with gold). Each test closes its windows
/// at its end.
/// </summary>
public class BagTests
{
    /// <summary>
    /// Logs in (the guest 1001, or a phone account) and opens the bag from the lobby's btn_bag, once
    /// the bag and the prize orders have come.
    /// </summary>
    static GameRun Bag(string account = null)
    {
        // Both lists are static and outlive a test. The bag is emptied so that no item from an
        // earlier test shows.
        BagManager.ItemList.Clear();
        // This is set back to null so the wait below can pass only on the prize orders of this
        // login.
        BagManager.ExChangeItemList = null;
        var run = new GameRun();
        run.Login(account);
        run.WaitFor("btn_bag");
        run.Do("click btn_bag");
        // The bag opens on the cannon tab, so 3006 is the first thing to show.
        run.WaitFor("item_bag_3006");
        run.Until(screen => BagManager.ExChangeItemList != null);
        return run;
    }

    /// <summary>
    /// Switches to the item tab, taps one item and returns the screen with its details.
    /// </summary>
    static string Open(GameRun run, string item)
    {
        run.Do("click menu_item");
        run.Do("click " + item);
        return run.Show();
    }

    [Fact]
    public void BrowseTheBag()
    {
        var run = Bag();
        string screen = run.Show();
        Assert.Contains("menu_cannon_select <>\nmenu_item <> *\nitem_bag_3006 <> *\n  spr_icon <item_lcr_671>", screen);
        Assert.Contains("item_bag_3011 <> *", screen);
        // 3003 is an item, not a cannon, so the first tab leaves it out.
        Assert.DoesNotContain("item_bag_3003", screen);
        Assert.Contains("SUB_GP_GOODS_GET_LIST UserID=1001", TestServer.Log);

        screen = Open(run, "item_bag_3003");
        // The gift 3010 had run out: it goes, and each other item keeps one of the 15 slots.
        Assert.DoesNotContain("item_bag_3010", screen);
        Assert.Equal(15, Regex.Matches(screen, "^item_bag", RegexOptions.Multiline).Count);
        // The 11 match the sample's items 3001-3005, 3007-3009 and 3012-3014: 3010 is gone and the
        // cannons stay on their tab.
        Assert.Equal(11, Regex.Matches(screen, "^item_bag_\\d+", RegexOptions.Multiline).Select(m => m.Value).Distinct().Count());
        // The speaker is timed, so its line begins with 剩余 where counted items show x and a
        // number.
        Assert.Contains("item_bag_3002 <> *\n  spr_icon <item_speaker>\n  spr_desc <>\n    lb_desc \"剩余", screen);
        // 3009, an item to buy with gold, shows only its icon and no count before 3012 starts.
        Assert.Contains("item_bag_3009 <> *\n  spr_icon <item_lock>\nitem_bag_3012", screen);
        Assert.Contains("lb_count \"x2\"\nlb_name \"白银会员卡(7天)\"\nlb_type \"特殊\"\nlb_desc \"使用后获得7天白银会员\"\nbtn_1 <> *\n  lb_btn_1 \"使用\"", screen);

        run.Do("click spr_bg");
        run.Do("wait 0.2");
        run.Do("click item_bag_3005");
        Assert.Contains("lb_name \"等级礼包\"\nitem_icon <item_gold>\nspr_numbg <>\nitem_num \"x5000\"", run.Show());
        // A 万 count is in ten-thousands, so x2万 is 20000. The x5000 above stays written out.
        Assert.Contains("item_num \"x2万\"\nitem_icon <item_rename>", run.Show());
    }

    [Fact]
    public void TimedItemCountsDownAndGoes()
    {
        var run = Bag();
        run.Do("click menu_item");
        // Once this item goes the bag is empty, so this reply stands for the whole bag. The item
        // dies 2 s from now.
        MailTests.Reply(NetCmdType.SUB_GP_BAG_INFO, new CMD_UserBagInfo()
        {
            ItemList = new[] { new tagItem() { ItemID = 3001, ItemCode = "T1", Number = 1, DeadTime = TimeManager.LocalTime + 2 } },
        });
        // The countdown is down to single seconds.
        run.WaitFor("lb_desc \"0:00:0");
        // Expiry alone removes it; no tap comes between.
        string screen = run.Until(s => !s.Contains("item_bag_3001"));
        Assert.DoesNotContain("item_bag_3001", screen);
        Assert.Empty(BagManager.ItemList);
    }

    [Fact]
    public void UseItems()
    {
        var run = Bag();
        // Kept to check that the gold pack's 20000 lands in the safe box.
        long insure = UserManager.UserInsure;
        Open(run, "item_bag_3003");
        run.Do("click btn_1");
        string screen = run.WaitFor("恭喜获得7天白银会员");
        Assert.Contains("item_bag_3003 <> *\n  spr_icon <item_member_1>\n  spr_desc <>\n    lb_desc \"x1\"", screen);
        // The sample membership ends on the 1st (see FailedNotifyAndLowerCardChangeNothing), and
        // seven days more make the 8th.
        Assert.Equal(2030, UserManager.MemberEndDay.Year);
        Assert.Equal(8, UserManager.MemberEndDay.Day);
        run.Do("click btn_box_ok");
        run.Do("click spr_bg");
        run.Do("wait 0.2");

        run.Do("click item_bag_3004");
        run.Do("click btn_1");
        screen = run.WaitFor("获得20000金币已放入保险箱");
        // The pack was single, so using it removes it.
        Assert.DoesNotContain("item_bag_3004", screen);
        Assert.Equal(insure + 20000, UserManager.UserInsure);
        run.Do("click btn_box_ok");
        run.Do("click spr_bg");
        run.Do("wait 0.2");

        run.Do("click item_bag_3001");
        run.Do("click btn_1");
        // Using rename and speaker opens an input of another window.
        Assert.Contains("input_nickname", run.Show());
        run.Do("click btn_close");
        run.Do("click item_bag_3002");
        run.Do("click btn_1");
        Assert.Contains("input_feedback", run.Show());
    }

    [Fact]
    public void FailedNotifyAndLowerCardChangeNothing()
    {
        var run = Bag();
        run.Do("click menu_item");
        // ResultCode 1 marks a failure: the message is shown and the card count stays x2.
        MailTests.Reply(NetCmdType.SUB_GP_ITEM_NOTIFY, new CMD_GP_Item_Notify()
        {
            ResultCode = 1, ItemInfo = new tagItem() { ItemID = 3003, ItemCode = "B3003" }, DescribeString = "道具不足",
        });
        string screen = run.WaitFor("道具不足");
        Assert.Contains("item_bag_3003 <> *\n  spr_icon <item_member_1>\n  spr_desc <>\n    lb_desc \"x2\"", screen);
        run.Do("click btn_box_ok");

        // With order 2 held, the silver card still reports its 7 days, but neither the order nor
        // the end day (the 1st) changes.
        UserManager.MemberOrder = 2;
        run.Do("click item_bag_3003");
        run.Do("click btn_1");
        run.WaitFor("恭喜获得7天白银会员");
        Assert.Equal(2, UserManager.MemberOrder);
        Assert.Equal(1, UserManager.MemberEndDay.Day);
    }

    [Fact]
    public void EquipCannon()
    {
        var run = Bag();
        run.Do("click item_bag_3006");
        run.Do("click btn_1");
        Assert.Contains("item_bag_3006 <> *\n  spr_icon <item_lcr_671>\n  spr_desc <>\n    lb_desc \"x1\"\n  spr_notice <>\n    lb_notice \"使用中\"", run.Show());
        // 671 is the cannon id shown in its icon item_lcr_671.
        Assert.Equal(671u, GameConfig.GetLCRID());
        run.Do("wait 0.2");

        run.Do("click item_bag_3011");
        run.Do("click btn_1");
        Assert.Contains("lb_hint \"暂未解锁\"", run.Show());
        // The locked cannon 3011 leaves the equipped one as it was.
        Assert.Equal(671u, GameConfig.GetLCRID());
    }

    [Fact]
    public void SellItems()
    {
        var run = Bag();
        Open(run, "item_bag_3013");
        run.Do("click btn_1");
        Assert.Contains("lb_load \"出售中...\"", run.Show());
        string screen = run.Until(s => !s.Contains("item_bag_3013"));
        // A sale goes out as SUB_GP_GAME_ITEM_USE with OperType 0.
        Assert.Contains("SUB_GP_GAME_ITEM_USE UserID=1001 OperType=0 ItemID=3013 ItemNum=1", TestServer.Log);
        Assert.DoesNotContain("item_bag_3013", screen);
        // The loading text goes once the reply comes.
        Assert.DoesNotContain("出售中", screen);
        run.Do("click spr_bg");
        run.Do("wait 0.2");

        run.Do("click item_bag_3007");
        run.Do("click btn_2");
        run.Do("click btn_plus");
        Assert.Contains("lb_name \"炮台碎片\"\nbtn_minus <> *\nlb_count \"2\"", run.Show());
        run.Do("click btn_most");
        // Most gives all 25 held.
        Assert.Contains("lb_count \"25\"", run.Show());
        run.Do("click btn_confirm");
        Assert.DoesNotContain("item_bag_3007", run.Until(s => !s.Contains("item_bag_3007")));
        Assert.Contains("SUB_GP_ITEM_SELL UserID=1001 ItemID=3007 ItemCode=B3007 ItemNum=25", TestServer.Log);
    }

    [Fact]
    public void ComposeFragments()
    {
        var run = Bag();
        Open(run, "item_bag_3007");
        run.Do("click btn_1");
        Assert.Contains("lb_count \"1\"", run.Show());
        run.Do("click btn_most");
        // 25 fragments at 10 each make at most 2 cannons; the 20 used leave x5.
        Assert.Contains("lb_count \"2\"", run.Show());
        run.Do("click btn_confirm");
        string screen = run.WaitFor("lb_desc \"x5\"");
        Assert.Contains("ItemID=3007 ItemCode=B3007 ItemNum=20", TestServer.Log);
        Assert.DoesNotContain("合成中", screen);

        // 5 pieces make no cannon: nothing is sent
        run.Do("click item_bag_3007");
        run.Do("click btn_1");
        Assert.DoesNotContain("lb_load", run.Show());
    }

    [Fact]
    public void GuestGates()
    {
        var run = Bag();
        Open(run, "item_bag_3008");
        run.Do("click btn_1");
        // A guest cannot use prizes; the box's button leads on to the account upgrade.
        Assert.Contains("lb_msg \"您当前为游客账号，暂时无法使用该功能，请先前往个人信息处升级账号。\"\nbtn_box_ok <> *\n  lb_box_ok \"前往\"", run.Show());
        run.Do("click btn_box_ok");
        Assert.Contains("btn_upgrade", run.Show());
        run.Do("click btn_close");
        run.Do("click spr_bg");
        run.Do("wait 0.2");

        // the guest is VIP 1: gifts need VIP 2
        run.Do("click item_bag_3002");
        run.Do("click btn_2");
        Assert.Contains("lb_hint \"VIP2及以上才能赠送道具\"", run.Show());
        Assert.DoesNotContain("input_gameid", run.Show());
    }

    [Fact]
    public void ExchangePrizes()
    {
        // A phone account is not held back by the guest gate.
        var run = Bag("13600136000");
        Open(run, "item_bag_3008");
        run.Do("click btn_1");
        // 3008 was already exchanged, so it shows its shipping order rather than asking for an
        // address like 3014.
        Assert.Contains("lb_name \"京东卡50元\"\nlb_company \"顺丰速运\"\nlb_order \"SF1234567890\"", run.Show());
        run.Do("click btn_close");
        run.Do("click spr_bg");
        run.Do("wait 0.2");

        run.Do("click item_bag_3014");
        run.Do("click btn_1");
        Assert.Contains("input_address", run.Show());
    }

    [Fact]
    public void BuyWithGold()
    {
        var run = Bag();
        Open(run, "item_bag_3009");
        Assert.Contains("item_spr_item <item_lock>\nitem_lb_name \"道具名称：锁定卡\"\nitem_lb_price \"x500\"\nbtn_minus <> *\nlb_count \"1\"", run.Show());
        run.Do("click btn_plus");
        run.Do("click btn_plus");
        run.Do("click btn_minus");
        // Two pluses and a minus leave 2, at 500 each 1000.
        Assert.Contains("lb_count \"2\"\nbtn_plus <> *\nbtn_most <> *\nlb_price \"x1000\"", run.Show());
        run.Do("click btn_most");
        // Most stops at 99, though 100000 gold would pay for 200 at 500; 99 × 500 = 49500.
        Assert.Contains("lb_count \"99\"\nbtn_plus <> *\nbtn_most <> *\nlb_price \"x49500\"", run.Show());
        run.Do("click btn_confirm");
        // 100000 less 49500 leaves 50500.
        run.WaitFor("lb_gold \"50500\"");
        string screen = run.Do("wait 0.2") + run.Show();
        Assert.Contains("item_bag_3009 <> *\n  spr_icon <item_lock>\n  spr_desc <>\n    lb_desc \"x99\"", screen);
        // The buy panel closes after the purchase.
        Assert.DoesNotContain("item_lb_price", screen);

        // batch use of the bought cards
        run.Do("click item_bag_3009");
        run.Do("click btn_1");
        run.Do("click btn_most");
        run.Do("click btn_confirm");
        run.Until(s => TestServer.Log.Contains("ItemID=3009 ItemCode="));
        Assert.Contains("SUB_GP_ITEM_USE UserID=1001 ItemID=3009 ItemCode= ItemNum=99", TestServer.Log);
        run.Do("click spr_bg");
        run.Do("wait 0.2");

        run.Do("click item_bag_3012");
        run.Do("click btn_confirm");
        // 3012 costs more than the 50500 left, and a refused buy takes no gold.
        Assert.Contains("lb_hint \"金币不足\"", run.Show());
        Assert.Equal(50500, UserManager.UserGold);
    }

    [Fact]
    public void GiveToAnotherPlayer()
    {
        var run = Bag("13600136000");
        Open(run, "item_bag_3002");
        run.Do("click btn_2");
        Assert.Contains("item_lb_name \"道具名称：小喇叭\"\nlb_item_num \"5\"", run.Show());
        run.Do("click btn_confirm");
        Assert.Contains("请先查询确认该玩家信息后再赠送", run.Show());
        run.Do("click btn_cheak");
        Assert.Contains("请输入正确的游戏ID", run.Show());
        // 501005 is this account's own game ID.
        run.Do("type input_gameid 501005");
        run.Do("click btn_cheak");
        Assert.Contains("不能赠送给自己", run.Show());
        // The sample server knows no player 999999.
        run.Do("type input_gameid 999999");
        run.Do("click btn_cheak");
        Assert.Contains("search_tip_non \"该玩家不存在\"", run.WaitFor("该玩家不存在"));

        run.Do("type input_gameid 501002");
        run.Do("click btn_cheak");
        string screen = run.WaitFor("lb_game_id \"ID:501002\"");
        Assert.Contains("lb_lv \"1级\"\nlb_name \"NewPhone\"", screen);
        run.Do("click btn_plus");
        run.Do("click btn_confirm");
        // The plus raised the amount from 1 to 2.
        Assert.Contains("确定将小喇叭x2赠送给NewPhone（ID:501002）吗？", run.Show());
        run.Do("click btn_box_ok");
        run.WaitFor("赠送成功");
        // 5 speakers less the 2 given.
        Assert.Equal(3u, BagManager.GetItemCount(3002));
        run.Do("wait 0.2");
        Assert.DoesNotContain("input_gameid", run.Show());
        // Giving goes out as OperType 1, with Para naming the receiver.
        Assert.Contains("OperType=1 ItemID=3002 ItemNum=2 Para=501002", TestServer.Log);
    }

    [Fact]
    public void RewardPopupInBatches()
    {
        var run = new GameRun();
        int calls = 0;
        UI_GetAward.AddExitCall(() => calls++);
        // Gift 1001 shows in batches, and the rename card is held back for the second.
        UI_GetAward.ShowGift("升级奖励", SingleTon<FishConfig>.Instance.mGift[1001]);
        string screen = run.Show();
        Assert.Contains("lb_tick \"升级奖励\"\nitem_spr_icon <item_gold>\nitem_lb_count \"x1万\"\nitem_lb_name \"金币\"", screen);
        Assert.Contains("item_lb_name \"招财猫炮台\"\nbtn_ok <> *\n  lb_btn_ok \"确定(5s)\"", screen);
        Assert.DoesNotContain("改名卡", screen);
        // The button counts down from 5 s, so 1.1 s in it reads 4.
        run.Do("wait 1.1");
        Assert.Contains("确定(4s)", run.Show());

        run.Do("click btn_ok");
        run.Do("wait 0.5");
        screen = run.Show();
        Assert.Contains("lb_tick \"升级奖励\"\nitem_spr_icon <item_rename>\nitem_lb_count \"x1\"\nitem_lb_name \"改名卡\"\nbtn_ok <> *\n  lb_btn_ok \"确定(5s)\"", screen);
        // The exit call waits until the last batch closes.
        Assert.Equal(0, calls);
        // Left alone, the last batch has closed within 7 s, past its 5 s count, and the exit call
        // has run once.
        run.Do("wait 7");
        Assert.DoesNotContain("btn_ok", run.Show());
        Assert.Equal(1, calls);
    }

}
