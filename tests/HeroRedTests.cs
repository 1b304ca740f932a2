/*
 * Drives the hero rooms, the treasure raid and the red battle through GameRun. The tests assert on
 * the printed screen, on TestServer.Log and on a few static managers. Each test builds a fresh run
 * through a chain of helpers: Lobby, then HeroRoom, then HeroBattle, or Lobby(true), then
 * RedBattle. Each helper clicks one step further and waits for a marker on screen before
 * returning, so the next helper starts from a state that has been confirmed. Where a log check
 * must ignore earlier traffic, the test records the log length first and reads only the text after
 * it. The last test needs no run and feeds HBZBManager.RefershState directly.
 */
using Xunit;

public class HeroRedTests
{
    /// <summary>
    /// Logs in (the guest 1001, or the VIP-3 phone account 1005) and waits for the lobby.
    /// </summary>
    static GameRun Lobby(bool vip = false)
    {
        // GameRun starts TestServer by default, so the login below has a server to answer it.
        var run = new GameRun();
        // Forgets the room a test before may have left open.
        SingleTon<FishNetAPI>.Instance.Disconnect();
        // A null phone takes GameRun.Login's guest quick start; the VIP path logs in by phone with
        // the fixed password that Login types.
        run.Login(vip ? "13600136000" : null);
        run.WaitFor("05_hdsd");
        // 05_hdsd marks the lobby; one more second of frames runs before any test starts clicking.
        run.Do("wait 1");
        return run;
    }

    /// <summary>
    /// Into the first hero room's table list.
    /// </summary>
    static GameRun HeroRoom()
    {
        var run = Lobby();
        run.Do("click 05_hdsd");
        run.Do("click item_01/item_spr_icon");
        // A table showing 2/2 means the table list has arrived; TableChecksThenChangeHeroAndSit
        // relies on full tables being in that list.
        run.WaitFor("item_lb_num \"2/2\"");
        return run;
    }

    /// <summary>
    /// Sits down as the mermaid (hero 4001) at the quick table and waits for the battle screen.
    /// </summary>
    static GameRun HeroBattle()
    {
        var run = HeroRoom();
        // Choosing item_btn_normal before sitting matters: without it an empty seat is refused
        // because no card of the server-set hero is left.
        run.Do("click item_btn_normal");
        run.Do("click btn_quickgo");
        run.Do("click btn_ok");
        run.WaitFor("btn_hero_rank");
        return run;
    }

    static int Count(string screen, string text)
    {
        // Splitting on the text yields one piece more than there are non-overlapping matches. For
        // example, "a x b x" split on "x" gives 3 pieces, so the count is 2.
        return screen.Split(text).Length - 1;
    }

    [Fact]
    public void HallTilesFollowTheServerList()
    {
        var run = Lobby();
        run.Do("click 05_hdsd");
        string screen = run.Show();
        // Hero rooms 101 and 102 are listed, 103 is not: its tile cannot be clicked.
        Assert.Equal(2, Count(screen, "item_spr_icon <> *"));
        // Dropping \r lets the match require a line ending right after "<>", which is the form of
        // the unlisted tile, without the " *" that listed tiles carry.
        Assert.Contains("item_spr_icon <>\n", screen.Replace("\r", ""));
        Assert.Contains("btn_sh <> *", screen);
        run.Do("click item_02/item_spr_icon");
        screen = run.WaitFor("item_lb_num \"2/2\"");
        // Opening the second tile makes the client request KindID=5003, which ties that tile to
        // that kind.
        Assert.Contains("KindID=5003", TestServer.Log);
        // The resulting list holds one table at 1/2, two at 0/2, and the 2/2 table that was waited
        // for.
        Assert.Contains("item_lb_num \"1/2\"", screen);
        Assert.Equal(2, Count(screen, "item_lb_num \"0/2\""));
        Assert.Contains("item_lb_name_1 \"龙王\"", screen);
        Assert.Contains("item_lb_name \"3\"", screen);
    }

    [Fact]
    public void TableChecksThenChangeHeroAndSit()
    {
        var run = HeroRoom();
        // Checks below read only TestServer.Log.Substring(mark), so traffic from logging in and
        // entering the room cannot satisfy or break them.
        int mark = TestServer.Log.Length;
        run.Do("click item_full_2");
        Assert.Contains("座位已满", run.Show());
        // The dragon king (4003) is the hero set on the server, but no card of it is left.
        run.Do("click item_empty_1");
        Assert.Contains("英雄卡数量不足!", run.Show());
        run.Do("click item_btn_normal");
        run.Do("click item_empty_1");
        run.Do("click btn_cancel");
        // Cancelling the confirm box must send nothing, so no hero change may appear in the log
        // since mark.
        Assert.DoesNotContain("SUB_GR_SET_GAME_HERO", TestServer.Log.Substring(mark));
        run.Do("click item_empty_1");
        run.Do("click btn_ok");
        Assert.Contains("btn_hero_task", run.WaitFor("btn_hero_task"));
        string log = TestServer.Log.Substring(mark);
        // The hero is set before the sit-down request, and HeroBossManager.HeroID follows the
        // choice.
        Assert.Contains("SUB_GR_SET_GAME_HERO HeroID=4001", log);
        Assert.Contains("SUB_GR_USER_SITDOWN TableID=2 ChairID=255", log);
        Assert.Equal(4001, HeroBossManager.HeroID);
    }

    [Fact]
    public void HeroRoomRankTasksHelpAndExit()
    {
        var run = HeroBattle();
        run.Do("click btn_hero_rank");
        string screen = run.WaitFor("item_lb_award \"0\"");
        // The rank list shows two rows at rank 4 and two rows with an award of 200000.
        Assert.Equal(2, Count(screen, "item_lb_rank \"4\""));
        Assert.Equal(2, Count(screen, "item_lb_award \"200000\""));
        run.Do("click btn_close");

        run.Do("click btn_hero_task");
        screen = run.WaitFor("item_lb_pro \"10/10\"");
        Assert.Contains("item_lb_award \"x5000\"", screen);
        // The task at 10/10 pays x5000 and has the only active get button.
        Assert.Equal(1, Count(screen, "item_btn_get <> *"));
        run.Do("click item_btn_get");
        // The wait targets the claimed stamp directly followed by the task's info line, which
        // shows the reward has been taken.
        screen = run.WaitFor("item_spr_geted <>\n  item_lb_info \"击败");
        Assert.DoesNotContain("item_btn_get <> *", screen);
        // The guest starts with 100000 gold, as LoginFlowTests shows, so claiming the 5000 reward
        // gives 105000.
        Assert.Equal(105000, UserManager.UserGold);
        run.Do("click btn_close");

        run.Do("click btn_hero_help");
        run.Do("click btn_close");
        run.Do("click btn_exit");
        run.Do("click btn_change_desk");
        run.WaitFor("btn_lv_list");
        // Changing desk sends a sit-down with TableID=65535 and returns to the table list
        // (btn_lv_list).
        Assert.Contains("SUB_GR_USER_SITDOWN TableID=65535", TestServer.Log);
        run.Do("click btn_exit");
        run.Do("click btn_quit_game");
        // Back in the hall, which logs on again and shows the tables.
        screen = run.WaitFor("item_lb_num \"2/2\"");
        Assert.Contains("btn_back", screen);
        Assert.DoesNotContain("btn_hero_rank", screen);
    }

    [Fact]
    public void TreasureNeedsVip2()
    {
        var run = Lobby();
        run.Do("click btn_yxdb");
        // The guest is VIP 1, so Tip_151 refuses the treasure and the red-packet tab never
        // appears.
        Assert.Contains(StringTable.GetString("Tip_151"), run.Show());
        Assert.DoesNotContain("btn_redbag", run.Show());
    }

    [Fact]
    public void TreasureRaidChecksBalanceSpinsAndPays()
    {
        var run = Lobby(true);
        run.Do("click btn_yxdb");
        string screen = run.Show();
        // Opens on tier 2 (1,000,000 gold): both hero cards of the tier show their ranges.
        Assert.Contains("menu_hd_select", screen);
        Assert.Contains("item_lb_award \"1-2\"", screen);
        Assert.Contains("item_lb_award \"1-3\"", screen);
        run.Do("click menu_bg");
        // The refusals are checked one by one: the tier behind menu_bg needs 5,000,000 carried
        // gold, and the red-packet raid needs 1000 tickets.
        Assert.Contains("抢夺该宝藏需要携带至少500万金币", run.Show());
        run.Do("click btn_redbag");
        run.Do("click btn_redbagdb");
        Assert.Contains("抢夺该宝藏需要携带至少1000红包券", run.Show());
        // btn_box_ok closes the second refusal box before going back to the gold tab.
        run.Do("click btn_box_ok");
        run.Do("click btn_back");
        run.Do("click btn_gold");
        run.Do("click btn_golddb");
        screen = run.WaitFor("item_lb_count \"x20万\"");
        // The gold raid request carries the VIP user 1005 and ConfID=21. The result screen shows
        // the count x20万 and two lb_gold values of 400000.
        Assert.Contains("SUB_GP_HERO_WAR UserID=1005 ConfID=21", TestServer.Log);
        Assert.Equal(2, Count(screen, "lb_gold \"400000\""));
    }

    /// <summary>
    /// The VIP account sits in a fishing room with nothing left at the table, and opens the red
    /// battle from the out-of-gold prompt (650 points: tier 2 of 500 reached, tier 3 of 2000 not).
    /// </summary>
    static GameRun RedBattle()
    {
        var run = Lobby(true);
        run.Do("click btn_quickgo");
        run.WaitFor("lb_btn_ok");
        run.Do("click btn_ok");
        run.Do("click btn_exit");
        run.Do("click btn_redbattle");
        // 650/500 confirms the 650 points have arrived and exceed tier 2's 500.
        run.WaitFor("lb_lottery \"650/500\"");
        return run;
    }

    [Fact]
    public void RedBattleDrawsTheReachedTier()
    {
        var run = RedBattle();
        string screen = run.Show();
        // Tier 2, the highest tier reached, is preselected, and its tip says the box can be drawn.
        Assert.Contains("menu_2_select", screen);
        Assert.Contains("lb_lottery_tip \"积分已满，可抽取白银宝箱\"", screen);
        Assert.Contains("lb_day_ticket \"36\"", screen);
        run.Do("click menu_3");
        screen = run.Show();
        // On tier 3 the gap is 2000 − 650 = 1350 points, and the draw button has no " *" after
        // "<>".
        Assert.Contains("再获得1350积分可抽取黄金宝箱", screen);
        Assert.Contains("btn_lottery <>\n", screen.Replace("\r", ""));
        run.Do("click menu_1");
        // btn_next moves from tier 1 to tier 2; the confirm box's remainder of 650 − 500 = 150
        // shows that tier 2 is selected.
        run.Do("click btn_next");
        // 150 points more than tier 2 needs: the box asks first.
        run.Do("click btn_lottery");
        Assert.Contains("抽取本档后将剩余150积分", run.Show());
        run.Do("click btn_box_ok");
        screen = run.WaitFor("item_lb_name \"红包券\"");
        Assert.Contains("item_lb_count \"x50\"", screen);
        // After the draw, 150 points remain, so silver needs 500 − 150 = 350 more, and
        // RoleInfoModel.Lotterty holds 150.
        Assert.Contains("lb_lottery \"150/500\"", screen);
        Assert.Contains("再获得350积分可抽取白银宝箱", screen);
        Assert.Equal(150, RoleInfoModel.Lotterty);
        // Tier 1 has one prize: a spin there starts from it, though the last one ended on the second.
        run.Do("click menu_1");
        // MailTests.Reply injects a day-lottery award with Index 0. "wait 3" runs the spin, which
        // must end on the first item.
        MailTests.Reply(NetCmdType.SUB_C_DAY_LOTTERY_AWARD, new SC_GR_DayLotteryAward() { ID = 1, Index = 0 });
        run.Do("wait 3");
        Assert.True(UI.GetUI<UI_Redbattle>().mItemList[0].mObjSelect.activeSelf);
    }

    [Fact]
    public void RedBattleReminderNeedsAMember()
    {
        var run = RedBattle();
        run.Do("click btn_tip_off");
        Assert.Contains("btn_tip_on", run.Show());
        // Switching the reminder on is stored as GameConfig.GetRedBattleTip(1), and switching it
        // off clears it.
        Assert.True(GameConfig.GetRedBattleTip(1));
        run.Do("click btn_tip_on");
        Assert.False(GameConfig.GetRedBattleTip(1));
        // With MemberOrder 0 the same click shows Tip_154 and leaves the setting off.
        RoleManager.Self.MemberOrder = 0;
        run.Do("click btn_tip_off");
        Assert.Contains(StringTable.GetString("Tip_154"), run.Show());
        Assert.False(GameConfig.GetRedBattleTip(1));
    }

    [Fact]
    public void RedBattleRankAndRules()
    {
        var run = RedBattle();
        run.Do("click btn_rank");
        string screen = run.WaitFor("lb_tips");
        // The day tab lists "红包达人" with no rank for the player (item_lb_norank) and 36 as their
        // value, matching lb_day_ticket.
        Assert.Contains("item_lb_name \"红包达人\"", screen);
        Assert.Contains("item_lb_norank", screen);
        Assert.Contains("item_lb_gold \"36\"", screen);
        run.Do("click menu_week");
        screen = run.Show();
        Assert.Contains("本周", screen);
        // The week tab has two rows with the top_2 sprite and a row at rank 4.
        Assert.Equal(2, Count(screen, "item_spr_rank <top_2>"));
        Assert.Contains("item_lb_rank \"4\"", screen);
        run.Do("click btn_close");
        run.Do("click btn_rule");
        Assert.NotNull(UI.GetUI<UI_Redbattle_rule>());
        run.Do("click btn_close");
        // The close takes frames to remove the rule window, so GetUI is checked only after 0.2 s.
        run.Do("wait 0.2");
        Assert.Null(UI.GetUI<UI_Redbattle_rule>());
    }

    [Fact]
    public void RebateDotNeedsAnUnclaimedReachedTask()
    {
        // No run is needed: RefershState alone sets mIsShowTip.
        var cmd = new CMD_GP_RebateRet() { Ticket = 999, Recharge = 0, TaskList = new int[0], RankList = new tagRedTaskRecord[0] };
        HBZBManager.RefershState(cmd);
        Assert.False(HBZBManager.mIsShowTip);
        cmd.Ticket = 1000;
        // 999 tickets gives no dot and 1000 gives one, so the first tier opens at 1000.
        HBZBManager.RefershState(cmd);
        Assert.True(HBZBManager.mIsShowTip);
        // Once task 1 is in TaskList, the reached tier counts as taken and the dot clears.
        cmd.TaskList = new int[] { 1 };
        HBZBManager.RefershState(cmd);
        Assert.False(HBZBManager.mIsShowTip);
    }
}
