/*
 * Tests the arena and the guest account upgrade. MatchList logs in as guest by ticking the
 * agreement and quick-starting, then opens the match list on its solo tab. Tests sign up for solo
 * and PK rows and follow the HUD, tier, waiting, quit and result screens. They also browse the
 * rank tabs. Checks combine the screen text, which UI instances exist, and requests in
 * TestServer.Log. Count tallies how often a request string appears in the log.
 */
using Xunit;

public class MatchTests
{
    /// <summary>
    /// Logs in as the guest and opens the arena match list (solo tab).
    /// </summary>
    static GameRun MatchList()
    {
        var run = new GameRun();
        // The agreement is ticked first; quick start without it only shows the agreement prompt,
        // as the login tests check.
        run.Do("click btn_xieyi");
        run.Do("click btn_quick_start");
        run.WaitFor("02_jjs");
        run.Do("wait 1");
        // PreMenu is a static field that outlives a test, so it is set to 0 before the list is
        // opened.
        UI_3D_Match.PreMenu = 0;
        run.Do("click 02_jjs");
        run.WaitFor("Solo beginner");
        return run;
    }

    [Fact]
    public void ListShowsSoloAndPKRowsThenBackToLobby()
    {
        var run = MatchList();
        string screen = run.Show();
        Assert.Contains("item_lb_gold \"x2万\"", screen);
        Assert.Contains("item_lb_price \"x5000000\"", screen);
        Assert.Contains("[ffea00]420[-] 积分", screen);
        Assert.Contains("ServerID=131", TestServer.Log);
        // The button name is quoted because it ends with a space.
        run.Do("click \"btn_double_unchoose \"");
        screen = run.WaitFor("当前3人正在等待比赛");
        Assert.Contains("PK silver", screen);
        Assert.Contains("暂无玩家等待", screen);
        Assert.DoesNotContain("Solo beginner", screen);
        run.Do("click btn_close");
        screen = run.WaitFor("05_hdsd");
        // Closing the list must destroy the match UI and clear MatchManager.mIsMatch.
        Assert.Null(UI.GetUI<UI_3D_Match>());
        Assert.False(MatchManager.mIsMatch);
    }

    [Fact]
    public void SoloMatchGoldCheckHudTiersRulesQuitAndResult()
    {
        var run = MatchList();
        // #2 targets the second sign-up button, whose row needs more gold than the guest holds.
        run.Do("click item_btn_signup#2");
        Assert.Contains("金币不足", run.Show());
        run.Do("click item_btn_signup");
        // 150 points passed the first tier (100 → 1000 gold): the tier popup and the HUD.
        string screen = run.WaitFor("lb_next_target \"300\"");
        // Signing up for the first row logs the sit-down request with Rule=101.
        Assert.Contains("SUB_GR_USER_SITDOWN_MATCH Rule=101", TestServer.Log);
        Assert.Contains("lb_award \"1000\"", screen);
        Assert.Contains("lb_cur_pro \"150/300\"", screen);
        Assert.Contains("lb_yi_gold \"1000\"", screen);
        run.Do("click btn_rule");
        Assert.Contains("item_lb_award \"20000\"", run.Show());
        run.Do("click btn_close");
        // The clock (5 s) runs out: the waiting screen.
        run.Do("wait 6");
        // Once the clock has run out, the timer reads 00:00 and the waiting UI exists.
        Assert.Contains("lb_time \"00:00\"", run.Show());
        Assert.NotNull(UI.GetUI<UI_3D_MatchWaiting>());
        run.Do("click btn_exit");
        Assert.Contains("强行退出将进行比赛结算", run.Show());
        // Confirming the quit leads to the result, showing 1000 gold from the first tier and a
        // reset cost of x1000; the waiting UI is gone by then.
        run.Do("click btn_yes");
        screen = run.WaitFor("lb_reset_cost");
        Assert.Contains("lb_gold \"1000\"", screen);
        Assert.Contains("lb_reset_cost \"x1000\"", screen);
        Assert.Null(UI.GetUI<UI_3D_MatchWaiting>());
        run.Do("click btn_back");
        run.WaitFor("05_hdsd");
        Assert.Null(UI.GetUI<UI_3D_MatchBattleSingle>());
    }

    [Fact]
    public void PKWaitCancelFailRetryThenVersusHudAndResult()
    {
        var run = MatchList();
        run.Do("click \"btn_double_unchoose \"");
        run.WaitFor("PK silver");
        run.Do("click item_btn_signup");
        // PK sign-up shows the matching state with an estimated 15-second wait.
        Assert.Contains("预计等待时间15秒", run.WaitFor("匹配中"));
        run.Do("click item_btn_cancel");
        run.WaitLog("SUB_GR_MATCHCANCEL");
        // The cancel request must be in the log first. Then a 200 ms real-time sleep and a short
        // game wait both pass before the matching text must be gone.
        System.Threading.Thread.Sleep(200);
        run.Do("wait 0.1");
        Assert.DoesNotContain("匹配中", run.Show());
        // The silver match finds nobody: the fail dialog, and retry signs up again.
        run.Do("click item_btn_signup#2");
        run.WaitFor("PK silver[-]】匹配中");
        run.WaitFor("item_btn_ok");
        run.Do("click item_btn_ok");
        Assert.Contains("PK silver[-]】匹配中", run.WaitFor("匹配中"));
        // Retry signed up a second time, so the silver rule 202 appears twice in the log.
        Assert.Equal(2, Count(TestServer.Log, "SUB_GR_USER_SITDOWN_MATCH Rule=202"));
        // The bronze match finds Rival: the versus cards, then the PK HUD.
        run.Do("click item_btn_signup");
        string screen = run.WaitFor("近期胜率");
        // The versus cards show each player's recent win rate, 37.5% and 0%.
        Assert.Contains("近期胜率：[ffe400]37.5%", screen);
        Assert.Contains("近期胜率：[ffe400]0%", screen);
        Assert.Contains("item_lb_lv \"9级\"", screen);
        screen = run.WaitFor("lb_blue_name");
        Assert.Contains("lb_red_name \"Tester\"", screen);
        Assert.Contains("lb_blue_name \"Rival\"", screen);
        run.Do("wait 3");
        // After 3 seconds the red side's progress bar fill lies between 0.7 and 0.75.
        Assert.InRange(UI.GetUI<UI_3D_MatchBattle>().mProRed.fillAmount, 0.7f, 0.75f);
        run.Do("click btn_auto_launch");
        Assert.True(FishGameManager.AutoShot);
        run.Do("click btn_exit");
        // In PK, quitting is treated as conceding, unlike the settlement message in the solo
        // match.
        Assert.Contains("强行退出将视为比赛认输", run.Show());
        run.Do("click btn_yes");
        screen = run.WaitFor("item_lb_score");
        // The PK result lists the opponent with a score of 300.
        Assert.Contains("item_lb_score \"300\"", screen);
        Assert.Contains("item_lb_name \"Rival\"", screen);
    }

    [Fact]
    public void SoloMatchWithNoScoreEndsOnTheLoseScreen()
    {
        var run = MatchList();
        // The third row starts at 0/100 points. Quitting with no score must open the lose UI
        // rather than the solo result.
        run.Do("click item_btn_signup#3");
        run.WaitFor("lb_cur_pro \"0/100\"");
        run.Do("click btn_exit");
        run.Do("click btn_yes");
        string screen = run.WaitFor("btn_restart");
        // The reset cost is shown here as 1000 without the x used on the solo result screen.
        Assert.Contains("lb_reset_cost \"1000\"", screen);
        Assert.NotNull(UI.GetUI<UI_3D_MatchResultLose>());
        Assert.Null(UI.GetUI<UI_3D_MatchResultSingle>());
        run.Do("click btn_back");
        run.WaitFor("05_hdsd");
        Assert.Null(UI.GetUI<UI_3D_MatchResultLose>());
    }

    [Fact]
    public void RankTabsAndOwnRow()
    {
        var run = MatchList();
        run.Do("click btn_rank");
        string screen = run.WaitFor("item_lb_name \"Ace\"");
        // The _s suffix marks the selected tab, so only the first tab may carry it.
        Assert.Contains("menu_chuji_s", screen);
        Assert.DoesNotContain("menu_zhongji_s", screen);
        Assert.Contains("item_lb_rank \"4\"", screen);
        run.Do("click menu_gaoji");
        screen = run.Show();
        Assert.Contains("menu_gaoji_s", screen);
        // On the gaoji tab the own row has no rank, and the 900-gold row from the first tab must
        // be gone.
        Assert.Contains("item_lb_norank", screen);
        Assert.Contains("item_lb_gold \"8000\"", screen);
        Assert.DoesNotContain("item_lb_gold \"900\"", screen);
    }

    [Fact]
    public void AccountUpgradeChecksPhoneThenUpgrades()
    {
        var run = new GameRun();
        run.Do("click btn_xieyi");
        run.Do("click btn_quick_start");
        run.WaitFor("02_jjs");
        // The upgrade UI is entered directly after login rather than through a lobby button.
        UI.EnterUI<UI_AccountUpgrade>(GameEnum.All).InitData();
        run.Do("type input_phone 12345");
        run.Do("click \"btn_getcode \"");
        // A five-digit number fails the phone check before any code is requested.
        Assert.Contains("请输入正确的手机号", run.Show());
        run.Do("type input_phone 13800138000");
        run.Do("click \"btn_getcode \"");
        // A valid number starts the resend countdown at 60.
        Assert.Contains("重新获取(60)", run.WaitFor("重新获取"));
        run.Do("type input_code 123456");
        run.Do("type input_password abc123");
        run.Do("click btn_upgrade");
        // The upgrade is done once the account_lvup tag is logged. The UI must then be closed, and
        // UserManager.Accounts must hold the phone number as the account.
        run.WaitLog("tag=account_lvup");
        run.Do("wait 0.2");
        Assert.Contains("SUB_GP_TOURIST_UPGRADE UserID=1001 Accounts=13800138000", TestServer.Log);
        Assert.Null(UI.GetUI<UI_AccountUpgrade>());
        Assert.Equal("13800138000", UserManager.Accounts);
    }

    static int Count(string text, string part)
    {
        // Splitting on the substring yields one piece more than there are matches: "aXbXc" split
        // on "X" gives 3 pieces, a count of 2. Overlapping matches count once.
        return text.Split(part).Length - 1;
    }
}
