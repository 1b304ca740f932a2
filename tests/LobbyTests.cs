/*
 * Checks the lobby and its feature screens against TestServer. Most tests start from Lobby, which
 * logs in as a guest and waits for the hbzb red dot. Assertions read the printed screen,
 * TestServer.Log, PlayerPrefs or opened UI objects. UseBagItem opens the bag's Item page and uses
 * an item, and the rename and trumpet tests continue in the dialog that item opens. The banner
 * test starts GameRun without the server and reads label positions through BannerY.
 */
using System.Threading;
using Xunit;

/// <summary>
/// The lobby jobs (H1-H7, K1, N1, T1, S1, P1) against the server stand-in (sample.json).
/// </summary>
public class LobbyTests
{
    /// <summary>
    /// A new guest in the lobby (the shared player of sample.json).
    /// </summary>
    static GameRun Lobby()
    {
        var run = new GameRun();
        run.Login();
        // The hbzb dot is the last lobby marker the tests wait for before asserting on the lobby's
        // dots.
        run.WaitFor("spr_tip_hbzb");
        return run;
    }


    /// <summary>
    /// Uses a bag item of the Item page, as a player does.
    /// </summary>
    static void UseBagItem(GameRun run, string item)
    {
        run.Do("click btn_bag");
        // Bag contents arrive from the server, so the helper waits for the item before switching
        // to the Item page and using it with btn_1.
        run.WaitFor(item);
        run.Do("click menu_item");
        run.Do("click " + item);
        run.Do("click btn_1");
    }

    [Fact]
    public void LobbyShowsThePlayersStatusAndRedDots()
    {
        var run = Lobby();
        string screen = run.Show();
        // The guest is level 3 and VIP 1 (the [ffea00] colour code sits in the label), with the
        // experience bar half full.
        Assert.Contains("lb_lv \"3级\"", screen);
        Assert.Contains("lb_vip \"VIP[ffea00]1\"", screen);
        Assert.Contains("spr_frame <txk_vip>", screen);
        Assert.Contains("spr_member <member_1>", screen);
        Assert.Equal(0.5f, UI.GetUI<UI_Mainmenu>().mSprExp.fillAmount);
        foreach (string tip in new[] { "spr_tip_mail", "spr_tip_match", "spr_tip_hbzb", "spr_tip_freegold" })
        {
            Assert.Contains(tip, screen);
        }
        // This guest has no sign-in dot and no novice gift button.
        Assert.DoesNotContain("spr_tip_qiandao", screen);
        Assert.DoesNotContain("btn_xslb", screen);
        run.Do("click btn_freegold");
        screen = run.Show();
        // The task dot appears only inside the free gold panel.
        Assert.Contains("spr_tip_renwu", screen);
        Assert.DoesNotContain("btn_renwu_new", screen);
    }

    [Fact]
    public void RoomsAndMiniGamesComeFromTheServerList()
    {
        var run = Lobby();
        run.Do("click 03_xyx");
        string screen = run.Show();
        foreach (string game in new[] { "btn_sh", "btn_jsys", "btn_wzq", "btn_bdht" })
        {
            // Each mini game listed by the server is shown with the " *" marker.
            Assert.Contains(game + " <> *", screen);
        }
        run.Do("click btn_back");
        run.Do("click 01_byxd");
        screen = run.Show();
        Assert.Contains("item_lb_gold \"1万金币入场\"", screen);
        Assert.Contains("item_lb_mul \"500-1000倍\"", screen);
        // Inside the fishing hall, its own tile is gone and the room cards show the entry gold and
        // multiplier range.
        Assert.DoesNotContain("01_byxd", screen);
        run.Do("click Icon_HDXG");
        run.WaitLog("SUB_GR_USER_SITDOWN TableID=65535");
        // Entering sends a sit-down with TableID=65535 and saves server 102. GameRun gives each
        // run a new PlayerPrefs file, and -1 makes a missing key fail.
        Assert.Equal(102, UnityEngine.PlayerPrefs.GetInt("pre_server_id_", -1));
    }

    [Fact]
    public void RoomNeedsItsEntryGold()
    {
        var run = Lobby();
        run.Do("click 01_byxd");
        run.Do("click Icon_SJLG");
        // The guest holds 100000 gold, below this room's 1,000,000 entry.
        Assert.Contains("需要100万金币才能进入", run.Show());
    }

    [Fact]
    public void FeatureScreensOpenAndClose()
    {
        var run = Lobby();
        run.Do("click btn_freegold");
        run.Do("click btn_qiandao");
        Assert.NotNull(UI.GetUI<UI_Qiandao>());
        run.Do("click btn_close");
        run.Do("click btn_bank");
        // The bank opens with nothing stored.
        Assert.Contains("lb_insure \"0\"", run.Show());
        run.Do("click btn_close");
        run.Do("click btn_setting");
        Assert.NotNull(UI.GetUI<UI_setting_new>());
        run.Do("click btn_close");
        run.Do("click btn_action");
        Assert.NotNull(UI.GetUI<UI_Activity>());
        run.Do("click btn_close");
        // Closing takes frames, so the Activity window is checked only after 0.2 s.
        run.Do("wait 0.2");
        Assert.Null(UI.GetUI<UI_Activity>());
        run.Do("click btn_yxdb");
        // The guest is VIP 1, below the VIP 2 the treasure needs.
        Assert.Contains("VIP2及以上才能参与英雄夺宝", run.Show());
    }

    [Fact]
    public void LuckyCardShowsItsDaysLeft()
    {
        var run = Lobby();
        run.Do("click btn_zcmk");
        string screen = run.WaitFor("lb_day \"剩余");
        Assert.Contains("lb_day \"剩余", screen);
        // The card is loaded once "剩余" days show and no loading label remains.
        Assert.DoesNotContain("lb_load", screen);
    }

    [Fact]
    public void RebateButtonOpensTheRebateScreen()
    {
        var run = Lobby();
        Assert.Null(UI.GetUI<UI_Czfl>());
        run.Do("click btn_hbzb");
        // The rebate screen is polled as a UI object, not as screen text: up to 300 rounds of 20
        // ms sleep plus 0.03 s of frames.
        for (int i = 0; i < 300 && UI.GetUI<UI_Czfl>() == null; i++)
        {
            Thread.Sleep(20);
            run.Do("wait 0.03");
        }
        Assert.NotNull(UI.GetUI<UI_Czfl>());
        Assert.DoesNotContain("lb_load", run.Show());
    }

    [Fact]
    public void NewPhoneUserGetsSignThenNoviceGiftPopups()
    {
        var run = new GameRun();
        // ShopManager is cleared before this new account logs in; the gift checks below depend on
        // it starting empty.
        ShopManager.Clear();
        run.Login("13800138000");
        // A timer starting "23:" means the gift has under a day left.
        run.WaitFor("lb_novicegift_time \"23:");
        // The sign-in popup comes first, and the novice gift box opens only after it is closed.
        Assert.NotNull(UI.GetUI<UI_Qiandao>());
        Assert.Null(UI.GetUI<UI_NewGiftbox>());
        run.Do("click btn_close");
        string screen = run.WaitFor("lb_hour \"23\"");
        // Only the second buy button is active.
        Assert.Contains("btn_buy_2 <> *", screen);
        Assert.DoesNotContain("btn_buy_1 <> *", screen);
        run.Do("click btn_close");
        run.Do("wait 0.2");
        Assert.Null(UI.GetUI<UI_NewGiftbox>());
        // btn_xslb reopens the gift box, now that the lobby shows it.
        run.Do("click btn_xslb");
        Assert.Contains("lb_hour \"23\"", run.WaitFor("lb_hour \"23\""));
    }

    [Fact]
    public void ExitGoesBackToTheLoginWithTheSavedAccount()
    {
        var run = Lobby();
        run.Do("click btn_exit");
        Assert.Contains("确定要返回登录界面吗", run.Show());
        run.Do("click btn_ok");
        string screen = run.Show();
        // After confirming exit, the login screen shows the saved guest account, and
        // btn_start_game logs straight back in.
        Assert.Contains("lb_username \"guest1001\"", screen);
        Assert.Contains("lb_username_tick \"游客帐号\"", screen);
        Assert.Null(UI.GetUI<UI_Mainmenu>());
        run.Do("click btn_start_game");
        Assert.Contains("lb_nick \"Tester\"", run.WaitFor("lb_nick \"Tester\""));
    }

    [Fact]
    public void CustomerServiceShowsContactsAndTakesFeedbackOfSixCharacters()
    {
        var run = Lobby();
        run.Do("click btn_kefu");
        Assert.Contains("lb_qq \"100000000\"\nbtn_copy_qq <> *\nlb_wx \"service_wx01\"", run.Show());
        run.Do("click btn_copy_wx");
        // Copying the WeChat ID writes it to PlatformSDK.NativeSDK.Clipboard.
        Assert.Equal("service_wx01", PlatformSDK.NativeSDK.Clipboard);
        run.Do("click btn_QA");
        Assert.Contains("dialog_faq", run.Show());
        run.Do("click item_btn_close");
        // Three characters are refused and eight are accepted; the accepted text reaches the
        // server as Question=.
        run.Do("type input_feedback 太少了");
        run.Do("click btn_submit");
        Assert.Contains("填写内容过少", run.Show());
        run.Do("type input_feedback 希望多加几个房间");
        run.Do("click btn_submit");
        Assert.Contains("提交成功", run.Show());
        run.WaitLog("Question=希望多加几个房间");
    }

    [Fact]
    public void RenameCardRenamesThePlayer()
    {
        var run = Lobby();
        UseBagItem(run, "item_bag_3001");
        run.Do("type input_nickname NewName");
        run.Do("click btn_modify");
        Assert.Contains("lb_nick \"NewName\"", run.WaitFor("lb_nick \"NewName\""));
        Assert.Contains("修改昵称成功", run.Show());
        Assert.Null(UI.GetUI<UI_ChangeNickName>());
        // Using the rename card is logged with ItemCode=B3001 and ItemID=3001.
        Assert.Contains("ItemCode=B3001 ItemID=3001", TestServer.Log);
    }

    [Fact]
    public void RenameChecksTheNameAndTheCard()
    {
        // There is no login here: the rename dialog is opened directly, so only the client-side
        // checks run.
        var run = new GameRun();
        UI.EnterUI<UI_ChangeNickName>(GameEnum.All);
        run.Do("click btn_modify");
        Assert.Contains("请输入昵称", run.Show());
        run.Do("type input_nickname 一二三四五六七八九");
        run.Do("click btn_modify");
        // Nine Chinese characters are refused for length, and eight pass length but fail for
        // having no rename card.
        Assert.Contains("昵称不能超过16个字符或者8个汉字", run.Show());
        run.Do("type input_nickname 一二三四五六七八");
        run.Do("click btn_modify");
        Assert.Contains("没有改名卡", run.Show());
    }

    [Fact]
    public void TrumpetIsBroadcastAndNoticesScroll()
    {
        var run = Lobby();
        UseBagItem(run, "item_bag_3002");
        run.Do("click btn_send");
        Assert.Contains("请输入需要发送内容", run.Show());
        // 61 characters are refused by the limit of 60.
        run.Do("type input_feedback " + new string('a', 61));
        run.Do("click btn_send");
        Assert.Contains("发送内容长度不能超过60", run.Show());
        run.Do("type input_feedback 大家好");
        run.Do("click btn_send");
        // The trumpet line with the sender Tester scrolls alongside the system notice, and its
        // dialog closes.
        string screen = run.WaitFor("item_lb_info_2(Clone) \"Tester：");
        Assert.Contains("item_lb_info(Clone) \"系统公告", screen);
        Assert.Null(UI.GetUI<UI_message_user>());
        Assert.Contains("Context=大家好", TestServer.Log);
    }

    [Fact]
    public void BannerMessagesShowOneAtATime()
    {
        // GameRun(false) skips TestServer; banners are shown locally only.
        var run = new GameRun(false);
        UI_SysMsg.ShowMessage("第一条", true);
        UI_SysMsg.ShowMessage("第二条", true);
        run.Do("wait 1");
        Assert.Equal(0f, BannerY("第一条"));
        // Both banners are queued: after 1 s the first sits at y 0 and the second waits at −30.
        Assert.Equal(-30f, BannerY("第二条"));
        run.Do("wait 4");
        // After 4 more seconds the second has moved up to 0 and the first is gone.
        Assert.Equal(0f, BannerY("第二条"));
        Assert.DoesNotContain("第一条", run.Show());
    }

    static float BannerY(string text)
    {
        foreach (UILabel lb in UI_SysMsg.ui.mInfoPanel2.GetComponentsInChildren<UILabel>())
        {
            if (lb.text == text)
            {
                return lb.transform.localPosition.y;
            }
        }
        // NaN when no label has the text, which fails any position check.
        return float.NaN;
    }
}
