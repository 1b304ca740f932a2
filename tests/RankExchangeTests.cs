/*
 * Tests lobby features for the sample accounts. These are the rank tabs, the recharge rebate and
 * its task rank board, and the voucher exchange shop: buying, giving, history and the row checks.
 * Delivery addresses from the bag and gift code redemption are covered too. Lobby closes every UI,
 * logs in with the given phone account (null for the guest), and waits for the exchange button.
 * ExchangeShop builds on Lobby and opens the shop. Each test drives clicks and typing, then checks
 * the rendered screen and the requests in TestServer.Log.
 */
using Xunit;

/// <summary>
/// Ranks, the recharge rebate and the voucher exchange, from the lobby. Sample players: the guest
/// 1001 (50 vouchers, VIP 1), the phone accounts 13800138000 (1002, no vouchers, VIP 0) and
/// 13600136000 (1005, 300 vouchers, VIP 3).
/// </summary>
public class RankExchangeTests
{
    static GameRun Lobby(string phone)
    {
        // All UI is closed before the new run, since windows left from an earlier test keep their
        // handlers.
        UI.ExitAllUI();
        var run = new GameRun();
        // Passing null logs in as the guest, as the guest's UserID 1001 in the rebate requests
        // shows.
        run.Login(phone);
        run.WaitFor("btn_duihuan");
        return run;
    }

    /// <summary>
    /// The exchange shop of the VIP-3 player, on its first tab (items).
    /// </summary>
    static GameRun ExchangeShop(string phone = "13600136000")
    {
        var run = Lobby(phone);
        run.Do("click btn_duihuan");
        // The shop counts as loaded once the daily-exchange text is on screen.
        run.WaitFor("今日可兑换");
        return run;
    }

    [Fact]
    public void RankTabsShowListsAndOwnRow()
    {
        var run = Lobby(null);
        run.Do("click btn_rank");
        string screen = run.WaitFor("self_rank");
        Assert.Contains("lb_title_3 \"总金币\"", screen);
        Assert.Contains("item_spr_rank <top_1>", screen);
        // The total-gold tab shows a top_1 badge in the list, and the own row under self_rank has
        // rank 4.
        Assert.Contains("self_rank <>\n  item_lb_rank \"4\"", screen);

        run.Do("click menu_hongbao");
        screen = run.Show();
        Assert.Contains("item_lb_name \"红包达人\"", screen);
        // On the red-packet tab the own row has no rank, and the gold row from the first tab must
        // be gone.
        Assert.Contains("self_rank <>\n  item_lb_norank", screen);
        Assert.DoesNotContain("渔王老李\"\n  item_lb_gold \"9800000", screen);

        run.Do("click menu_yingli");
        screen = run.WaitFor("盈利金币");
        // On the profit tab the own row is second, so it shows the top_2 badge instead of a
        // number.
        Assert.Contains("self_rank <>\n  item_spr_rank <top_2>", screen);
        Assert.Contains("item_lb_gold \"35000\"", screen);
    }

    [Fact]
    public void RebateClaimMarksRowAndClearsDots()
    {
        var run = Lobby(null);
        // The lobby rebate dot must show before the rebate window is opened.
        run.WaitFor("spr_tip_hbzb");
        run.Do("click btn_hbzb");
        string screen = run.WaitFor("lb_time");
        Assert.Contains("tip_task", screen);
        // The task tab shows its dot and progress 2000/5000.
        Assert.Contains("item_lb_pro \"2000/5000\"", screen);

        run.Do("click item_btn_get");
        screen = run.WaitFor("已领取");
        // Claiming task 1 clears the task tab dot. The lobby dot stays, because the pay tab still
        // holds a claim.
        Assert.Contains("SUB_GP_REBATE_AWARD UserID=1001 TaskID=1", TestServer.Log);
        Assert.DoesNotContain("tip_task", screen);
        Assert.Contains("spr_tip_hbzb", screen);

        run.Do("click menu_pay");
        Assert.Contains("tip_pay", run.Show());
        run.Do("click item_btn_get");
        screen = run.WaitFor("已领取");
        Assert.DoesNotContain("tip_pay", screen);
        // Once both tabs are claimed the lobby dot goes too. The pay row keeps its 30/30 progress
        // and 100 award, with the button text now claimed.
        Assert.DoesNotContain("spr_tip_hbzb", screen);
        Assert.Contains("item_lb_pro \"30/30\"\n  item_lb_award \"100\"\n  item_btn_get <>\n    item_lb_btn_get \"已领取\"", screen);
    }

    [Fact]
    public void RebateTaskRankBoard()
    {
        var run = Lobby(null);
        run.WaitFor("spr_tip_hbzb");
        run.Do("click btn_hbzb");
        run.WaitFor("lb_time");
        run.Do("click menu_rank");
        // The rank tab shows 8 places left.
        Assert.Contains("剩余名额8", run.Show());
        run.Do("click item_btn_rank");
        string screen = run.WaitFor("红包达人榜");
        Assert.Contains("lb_title \"5000红包达人榜\"", screen);
        // Filled places show rank, nick and a yyyy.MM.dd date; unfilled places down to rank 10
        // show dashes.
        Assert.Contains("item_lb_rank \"2\"\n  item_lb_nick \"渔王老李\"\n  item_lb_time \"" + TimeManager.ToDateStr(1796933700, "yyyy.MM.dd") + "\"", screen);
        Assert.Contains("item_lb_rank \"10\"\n  item_lb_nick \"-\"\n  item_lb_time \"-\"", screen);
    }

    [Fact]
    public void ExchangeShopShowsTabsWithStockAndTimes()
    {
        var run = ExchangeShop();
        string screen = run.Show();
        // Opening the shop queries goods stock for user 1005, and the voucher balance shows 300.
        Assert.Contains("SUB_GP_QUERY_GOODS_NUM UserID=1005", TestServer.Log);
        Assert.Contains("lb_ticket \"300\"", screen);
        Assert.Contains("item_lb_name \"现金红包5元\"\n  item_lb_cost \"10\"\n  item_lb_stock \"库存：20\"", screen);
        // The item row of the JD card takes the item stock entry, not the goods row of the same item.
        Assert.Contains("item_lb_cost \"2000\"\n  item_lb_stock \"库存：3\"\n  item_lb_times \"\"\n  tag_chaozhi", screen);
        // The phone card belongs to the normal tab, so it must not show on the first tab.
        Assert.DoesNotContain("话费卡30元", screen);

        run.Do("click btn_item_normal");
        screen = run.Show();
        // On the normal tab the daily limit reads used/max, here 4 of 5, and first-tab items are
        // gone.
        Assert.Contains("item_lb_name \"京东卡50元\"\n  item_lb_cost \"20\"\n  item_lb_stock \"库存：10\"\n  item_lb_times \"今日可兑换4/5次\"", screen);
        Assert.Contains("item_lb_name \"话费卡30元\"", screen);
        Assert.DoesNotContain("现金红包5元", screen);
    }

    [Fact]
    public void ExchangeItemOpensReceiptToShare()
    {
        var run = ExchangeShop();
        run.Do("click item_btn_buy");
        run.Do("click btn_add");
        run.Do("click btn_add");
        // Two taps on btn_add raise the count from 1 to 3. At 10 vouchers each the cost is 30.
        Assert.Contains("lb_count \"3\"\nbtn_add <> *\nbtn_max <> *\nlb_cost \"30\"", run.Show());
        run.Do("click btn_max");
        run.Do("click btn_exchange");
        string screen = run.WaitFor("service_wx01");
        // btn_max set the count to 20, the full stock. Vouchers fall from 300 to 100 (20 × 10),
        // and the stock drops to 0.
        Assert.Contains("SUB_GP_EXCHANGE UserID=1005 ConfigID=3 Number=20", TestServer.Log);
        Assert.Contains("lb_ticket \"100\"", screen);
        Assert.Contains("item_lb_stock \"库存：0\"", screen);
        Assert.Contains("现金红包5元x20", screen);
        Assert.Contains("item_lb_state \"兑换成功\"", screen);
        run.Do("wait 1.2");
        // After 1.2 seconds the buy dialog is gone and only the receipt remains.
        Assert.DoesNotContain("btn_max", run.Show());
        run.Do("click btn_wxfx");
        // Sharing shows in the log as an SDK share call with an image.
        Assert.Contains("[SDK] share image=", TestServer.Log);
        run.Do("click item_btn_buy");
        // With the stock at 0, a further buy shows the out-of-stock tip.
        Assert.Contains("库存不足", run.Show());
    }

    [Fact]
    public void ExchangeGoodsCardToAccount()
    {
        var run = ExchangeShop();
        run.Do("click btn_item_normal");
        run.Do("click item_btn_buy");
        // The goods-card dialog shows 4 of 5 exchanges left today.
        Assert.Contains("lb_item_left \"今日可兑：4/5次\"", run.Show());
        run.Do("click btn_exchange");
        run.Do("click btn_ok");
        // An empty account is refused first. Each tip must be dismissed with btn_box_ok before the
        // next typing.
        Assert.Contains("请输入您的淘宝帐号！", run.Show());
        run.Do("click btn_box_ok");
        run.Do("type input_val abc");
        run.Do("click btn_ok");
        // A short account like abc fails the format check.
        Assert.Contains("请输入正确的淘宝帐号！", run.Show());
        run.Do("click btn_box_ok");
        run.Do("type input_val fish_player01");
        run.Do("click btn_ok");
        // A success drops the daily count to 3/5, the vouchers from 300 to 280 (cost 20) and the
        // stock from 10 to 9.
        string screen = run.WaitFor("今日可兑换3/5次");
        Assert.Contains("SUB_GP_EXCHANGE_EX UserID=1005 ConfigID=1 Number=1 szAccounts=fish_player01", TestServer.Log);
        Assert.Contains("lb_ticket \"280\"", screen);
        Assert.Contains("item_lb_stock \"库存：9\"", screen);
        run.Do("wait 0.2");
        Assert.DoesNotContain("lb_tick \"", run.Show());
    }

    [Fact]
    public void GiveItemToLookedUpPlayer()
    {
        var run = ExchangeShop();
        run.Do("click item_btn_buy");
        run.Do("click btn_send");
        // The give dialog names the item and count and says the recipient claims it by mail.
        Assert.Contains("lb_info_1 \"现金红包5元x1\"\nlb_info_2 \"对方可通过邮件领取\"", run.Show());
        run.Do("click btn_ok");
        // Sending before a lookup is refused.
        Assert.Contains("请先查询确认该玩家信息后再赠送", run.Show());
        run.Do("type input_gameid 12ab");
        run.Do("click btn_cheak");
        // The game ID goes through checks in turn: non-digits, then the player's own ID, then an
        // unknown ID, which the reply reports as missing.
        Assert.Contains("请输入正确的游戏ID", run.Show());
        run.Do("type input_gameid 501005");
        run.Do("click btn_cheak");
        Assert.Contains("不能赠送给自己", run.Show());
        run.Do("type input_gameid 999999");
        run.Do("click btn_cheak");
        Assert.Contains("search_tip_non \"该玩家不存在\"", run.WaitFor("search_tip_non"));
        run.Do("type input_gameid 501002");
        run.Do("click btn_cheak");
        // A found player shows name and ID. Only after this lookup does btn_ok move on to the
        // confirmation.
        Assert.Contains("lb_name \"NewPhone\"\n  lb_game_id \"ID:501002\"", run.WaitFor("ID:501002"));

        run.Do("click btn_ok");
        Assert.Contains("赠送给玩家 [c][00ff00]NewPhone[-][/c]", run.Show());
        run.Do("click btn_box_ok");
        // After confirming, vouchers fall from 300 to 290 for one item at 10.
        run.WaitFor("lb_ticket \"290\"");
        run.Do("wait 0.2");
        string screen = run.Show();
        Assert.Contains("SUB_GP_ITEM_GIVE UserID=1005 GameID=501002 ConfID=3 Number=1", TestServer.Log);
        Assert.DoesNotContain("lb_info_1", screen);
        Assert.DoesNotContain("btn_send", screen);
        // After the wait, the give dialog, the send button and the sending state must all be gone.
        Assert.DoesNotContain("赠送中", screen);
    }

    /// <summary>
    /// A row's checks in order: guest, daily times used up, then too few vouchers (J18 to J17).
    /// </summary>
    [Fact]
    public void ExchangeRowChecks()
    {
        var run = Lobby(null);
        run.Do("click btn_duihuan");
        run.WaitFor("item_lb_stock \"库存：20\"");
        run.Do("click item_btn_buy");
        // For the guest, the guest-account tip comes before any other check.
        Assert.Contains("您当前为游客账号", run.Show());

        run = ExchangeShop("13800138000");
        run.Do("click btn_item_normal");
        run.Do("click item_btn_buy");
        // Tip_162 is read from StringTable, so the expected text follows the table. For account
        // 1002 on the normal tab, this is the daily-limit case.
        Assert.Contains(StringTable.GetString("Tip_162"), run.Show());
        run.Do("click btn_box_cancel");
        run.Do("click btn_hot_normal");
        run.Do("click item_btn_buy");
        // With no vouchers, the hot row's buy offers btn_get. Clicking it leaves the 0 balance
        // shown with the info and go buttons.
        Assert.Contains("btn_get <> *", run.Show());
        run.Do("click btn_get");
        run.Do("wait 0.2");
        string screen = run.Show();
        Assert.Contains("lb_ticket \"0\"\nbtn_ticket_info <> *\nbtn_go <> *", screen);
        Assert.DoesNotContain("btn_get", screen);
    }

    [Fact]
    public void ExchangeHistoryRows()
    {
        var run = ExchangeShop();
        // A second tap replaces the first history screen before its reply; later screens still get theirs.
        run.Do("click btn_history");
        run.Do("click btn_history");
        run.WaitFor("兑换中");
        run.Do("click btn_close");
        run.Do("wait 0.5");
        run.Do("click btn_history");
        string screen = run.WaitFor("兑换中");
        // Each history row shows name with count, a yyyy/MM/dd HH:mm:ss time, state, account and
        // delivery tip. The screen text has two spaces after item_lb_tbname.
        Assert.Contains("item_lb_name \"现金红包5元 x5\"\n  item_lb_time \"" + TimeManager.ToDateStr(1796933700, "yyyy/MM/dd HH:mm:ss") + "\"\n  item_lb_state \"兑换成功\"\n  item_lb_tbname  \"501005\"\n  item_lb_tip \"已发放至游戏账号\"", screen);
        Assert.Contains("item_lb_tbname  \"fish_player01\"\n  item_lb_tip \"卡密将发送到您的游戏邮箱\"", screen);
        // A failed exchange row shows the contact-support state.
        Assert.Contains("item_lb_state \"兑换失败，请联系客服\"", screen);
    }

    [Fact]
    public void DeliveryAddressFromBag()
    {
        var run = Lobby("13800138000");
        run.Do("click btn_bag");
        // The bag must list item 3014 before the item menu and the item are clicked.
        run.WaitFor("item_bag_3014");
        run.Do("click menu_item");
        run.Do("click item_bag_3014");
        run.Do("click btn_1");
        run.Do("click btn_yes");
        // An empty form fails with a generic message; then a five-digit phone fails the phone
        // check.
        Assert.Contains("请填写正确的个人信息", run.Show());
        run.Do("type input_address 上海市浦东新区1号");
        run.Do("type input_name 张三");
        run.Do("type input_phone 12345");
        run.Do("click btn_yes");
        Assert.Contains("请输入正确的手机号码", run.Show());
        run.Do("type input_phone 13812345678");
        run.Do("click btn_yes");
        // Polls in real time, up to 200 × 20 ms = 4 s, until the address input leaves the screen;
        // the assert below then requires it gone.
        for (int i = 0; i < 200 && run.Show().Contains("input_address"); i++)
        {
            System.Threading.Thread.Sleep(20);
        }
        Assert.DoesNotContain("input_address", run.Show());
        // The delivery request carries goods ID 2 with the typed name, mobile and address.
        Assert.Contains("SUB_GP_GET_GOODS UserID=1002 GoodsID=2 UserName=张三 Mobile=13812345678 Address=上海市浦东新区1号", TestServer.Log);
    }

    [Fact]
    public void RedeemGiftCode()
    {
        var run = Lobby("13800138000");
        run.Do("click btn_menu");
        run.Do("click btn_giftexchange");
        run.Do("click btn_ok");
        // An empty code shows the enter-code prompt.
        Assert.Contains("请输入兑换码", run.Show());
        run.Do("type input_cdkey BADCODE");
        run.Do("click btn_ok");
        // The rejection arrives in lb_msg and must be dismissed before another code is typed.
        Assert.Contains("lb_msg \"兑换码无效或已使用\"", run.WaitFor("lb_msg"));
        run.Do("click btn_box_ok");
        run.Do("type input_cdkey FISH2026");
        run.Do("click btn_ok");
        string screen = run.WaitFor("兑换成功");
        // A valid code logs the key exchange for user 1002, and the redeeming state must be gone
        // from the screen.
        Assert.Contains("SUB_GP_KEY_EXCHANGE UserID=1002 Key=FISH2026", TestServer.Log);
        Assert.DoesNotContain("兑换中", screen);
    }
}
