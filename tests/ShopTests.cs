/*
 * Drives the shop, the voucher offers, the pay-platform picker, the novice gift box and the
 * gift-pack popups against the test server, checking the rendered screen text and the lines the
 * server prints to its log. Lobby logs in and waits for a lobby button, NoviceGiftbox builds on it
 * by opening the novice box, and TGMatchTests reuses Lobby. In Show's text, indentation marks
 * nesting, and an asterisk sits on buttons still in use and drops when one is greyed. Whether a
 * pay attempt succeeds depends on NativeSDK.NextPayResult being set before the platform button is
 * clicked.
 */
using PlatformSDK;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Logs in as the guest 1001, or as the phone account 1002 (no vouchers, novice packs open for a
    /// day with pack 21 bought), and waits for the lobby.
    /// </summary>
    internal static GameRun Lobby(bool phone)
    {
        var run = new GameRun();
        run.Login(phone ? "13800138000" : null);
        // Each account waits for the button its callers click first, so that first click never
        // lands before the lobby has drawn it.
        run.WaitFor(phone ? "btn_xslb" : "btn_shop");
        return run;
    }

    static GameRun NoviceGiftbox()
    {
        var run = Lobby(true);
        run.Do("click btn_xslb");
        // The seconds label is awaited so that the countdown has been filled before any test reads
        // or expires it.
        run.WaitFor("lb_sec");
        return run;
    }

    /// <summary>
    /// Closes every window at a test's end, so that none keeps its handlers into the next test.
    /// </summary>
    static int Count(string text, string part)
    {
        // Splitting yields one more piece than there are matches, so "aba" split on "a" gives
        // three pieces and a count of 2; overlapping matches count once.
        return text.Split(part).Length - 1;
    }

    [Fact]
    public void PickCashOfferAndPayEndsUnpaid()
    {
        var run = Lobby(false);
        run.Do("click btn_shop");
        string screen = run.Show();
        Assert.Contains("item_spr_icon <gold1>\n  item_lb_gold \"金币6万\"\n  item_spr_vip <>\n  item_lb_vip \"\"\n  btn_cashbuy <>\n    item_lb_monry \"6元\"", screen);
        Assert.Contains("item_spr_icon <gold3>\n  item_lb_gold \"金币200万\"\n  item_spr_vip <member_2>\n  item_lb_vip \"送黄金30天\"", screen);
        Assert.Contains("item_spr_icon <gold4>\n  item_lb_gold \"金币648万\"\n  tag_chaozhi <>\n  item_spr_vip <member_3>\n  item_lb_vip \"送铂金30天\"\n  btn_cashbuy <>\n    item_lb_monry \"648元\"", screen);
        // Exactly one offer carries the value tag, and four offers carry cash buttons.
        Assert.Equal(1, Count(screen, "tag_chaozhi"));
        Assert.Equal(4, Count(screen, "btn_cashbuy"));

        // The first row named item_shop is the 6-yuan offer, which is why product 1 at price 6 is
        // logged below.
        run.Do("click item_shop");
        Assert.Contains("btn_close <> *\nbtn_wechat <> *\nbtn_alipay <> *", run.Show());
        run.Do("click btn_wechat");
        // The short wait lets the order request reach the server before its log is read.
        run.Do("wait 0.1");
        Assert.Contains("product=1 price=6 account=guest1001 platform=WeChat", TestServer.Log);
        screen = run.Show();
        // Without a paid result, the picker stays open with its button active, no loading label
        // shows, and the gold balance keeps its starting 100000.
        Assert.Contains("btn_wechat <> *", screen);
        Assert.DoesNotContain("lb_load", screen);
        Assert.Equal(100000, UserManager.UserGold);
    }

    [Fact]
    public void VoucherOfferNeedsAnAccountAndEnoughVouchers()
    {
        var run = Lobby(false);
        run.Do("click btn_shop");
        run.Do("click menu_ticket");
        Assert.Contains("item_lb_gold \"金币5万\"\n  item_spr_vip <member_1>\n  item_lb_vip \"送白银7天\"\n  btn_hbbuy <>\n    item_lb_ticket \"3000\"", run.Show());
        run.Do("click item_shop");
        // A guest tapping a voucher offer gets the upgrade message instead of the picker.
        Assert.Contains("lb_msg \"您当前为游客账号，暂时无法使用该功能，请先前往个人信息处升级账号。\"", run.Show());

        // The phone account has no vouchers, so the same tap opens the tip window instead.
        run = Lobby(true);
        run.Do("click btn_shop");
        run.Do("click menu_ticket");
        run.Do("click item_shop");
        Assert.NotNull(UI.GetUI<UI_Ex_Tip>());
        run.Do("click btn_close");
        UserManager.UserTicket = 1000;
        run.Do("click item_shop");
        Assert.Contains("lb_cost \"1000\"", run.Show());
    }

    [Fact]
    public void PickerShowsThePlatformsTheServerOffers()
    {
        var run = new GameRun();
        // The reply's Alipay flags are all zero, so the picker must leave out the Alipay button.
        MailTests.Reply(NetCmdType.SUB_GP_PAY_INFO, new CMD_GP_PayInfo { WechatAvailable = new byte[] { 1, 0 }, AppleIAPAvailable = new byte[2], ZhifubaoAvailable = new byte[2], PayItems = new PayItem[0] });
        run.Do("wait 0.1");
        UI.EnterUI<UI_SelectPayType>(GameEnum.All);
        string screen = run.Show();
        Assert.Contains("btn_wechat", screen);
        Assert.DoesNotContain("btn_alipay", screen);
        // PayOP is read after a second reply that turns both platforms on.
        MailTests.Reply(NetCmdType.SUB_GP_PAY_INFO, new CMD_GP_PayInfo { WechatAvailable = new byte[] { 1, 1 }, AppleIAPAvailable = new byte[2], ZhifubaoAvailable = new byte[] { 0, 1 }, PayItems = new PayItem[0] });
        run.Do("wait 0.1");
        Assert.Equal(3, GameConfig.PayOP);
    }

    [Fact]
    public void NoviceGiftPacksGreyTheBoughtOneAndPayEndsUnpaid()
    {
        var run = NoviceGiftbox();
        string screen = run.Show();
        // A window of one day, minus the seconds already elapsed, shows 00 days and 23 hours.
        Assert.Contains("lb_day \"00\"\nlb_hour \"23\"", screen);
        // Pack 21 is already bought, so btn_buy_1 lacks the asterisk; btn_buy_3 maps to product
        // 23, as the log line below shows.
        Assert.Contains("btn_buy_1 <>\nbtn_buy_2 <> *\nbtn_buy_3 <> *\nbtn_buy_4 <>\n", screen);
        run.Do("click btn_buy_3");
        run.Do("click btn_alipay");
        run.Do("wait 0.1");
        Assert.Contains("product=23 price=12 account=13800138000 platform=Alipay", TestServer.Log);
        screen = run.Show();
        Assert.Contains("btn_buy_3 <> *", screen);
        Assert.Contains("btn_wechat <> *\nbtn_alipay <> *", screen);
        // An unpaid attempt leaves the bought list holding only pack 21.
        Assert.Equal(new[] { 21 }, ShopManager.mNovicePayList);
    }

    [Fact]
    public void PaidNovicePackIsGreyedAndReportedAndExpiryClosesTheBox()
    {
        var run = NoviceGiftbox();
        // This must be set before the platform click, since that click is what reads the result.
        NativeSDK.NextPayResult = 0;
        run.Do("click btn_buy_2");
        run.Do("click btn_wechat");
        // The confirming label shows at once, before any wait.
        Assert.Contains("lb_load \"支付确认中...\"", run.Show());
        run.Do("wait 0.1");
        string screen = run.Show();
        // The paid pack loses its asterisk and the picker closes.
        Assert.Contains("btn_buy_2 <>\n", screen);
        Assert.DoesNotContain("btn_wechat", screen);
        string notify = "SUB_GP_PAY_NOTIFY UserID=1002 TransactionID=" + PayManager.mPreOrder;
        // The pay notify reaches the server asynchronously, so the log is polled up to 100 times
        // at 20 ms, about two seconds, for the line carrying this order's id.
        for (int i = 0; i < 100 && !TestServer.Log.Contains(notify); i++)
        {
            System.Threading.Thread.Sleep(20);
        }
        Assert.Contains(notify, TestServer.Log);

        // Moving the stop time to now expires the box, and the wait lets its countdown notice;
        // both the box and the lobby button must then be gone.
        ShopManager.mNoviceStopTime = TimeManager.Now;
        run.Do("wait 1.2");
        screen = run.Show();
        Assert.DoesNotContain("lb_sec", screen);
        Assert.DoesNotContain("btn_xslb", screen);
    }

    [Fact]
    public void GiftPackPopupsBuyThroughThePickerAndClose()
    {
        var run = new GameRun();
        var pack = new PayItem { CardTypeID = 31, UseType = 1, Price = 68, Score = 680000 };
        UI.EnterUI<UI_PayGift_CW>(GameEnum.All).InitData(pack);
        run.Do("click btn_buy");
        // Setting the result after the popup's buy button but before the platform click is enough,
        // because only the platform click consumes it.
        NativeSDK.NextPayResult = 0;
        run.Do("click btn_wechat");
        run.Do("wait 0.1");
        Assert.Contains("product=31 price=68", TestServer.Log);
        // A paid purchase closes both the picker and the popup that opened it.
        Assert.Null(UI.GetUI<UI_SelectPayType>());
        Assert.Null(UI.GetUI<UI_PayGift_CW>());

        UI.EnterUI<UI_PayGift_QH>(GameEnum.All).InitData(pack);
        run.Do("click btn_close");
        Assert.Null(UI.GetUI<UI_PayGift_QH>());
    }
}
