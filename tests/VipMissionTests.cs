/*
 * Checks VIP cards and levels, the daily and novice mission windows, and the pay path that raises
 * VIP, against the test server. Lobby clears both of MissionManager's task dictionaries before
 * logging in and polls until both refill, so a test never reads tasks left by an earlier one.
 * Missions builds on Lobby by opening the daily list and waiting for its energy label. Some tests
 * click through the UI, while others call UserManager, MissionManager or a row's click handler
 * directly to reach cases a click by name cannot target.
 */
using System.Linq;
using PlatformSDK;
using Xunit;

public class VipMissionTests
{
    /// <summary>
    /// Logs in (the guest 1001, or the phone account 1002) and waits for the lobby's task replies.
    /// </summary>
    static GameRun Lobby(bool phone = false)
    {
        // Without these clears, the Until below could pass at once on entries from an earlier
        // test.
        MissionManager.dic_task.Clear();
        MissionManager.dic_novice_task.Clear();
        var run = new GameRun();
        run.Login(phone ? "13800138000" : null);
        run.Until(screen => MissionManager.dic_task.Count > 0 && MissionManager.dic_novice_task.Count > 0);
        run.Do("wait 1");
        return run;
    }


    static int Count(string screen, string text)
    {
        // Counts matches by splitting: the number of pieces minus one.
        return screen.Split(text).Length - 1;
    }

    static GameRun Missions()
    {
        var run = Lobby();
        run.Do("click btn_freegold");
        run.Do("click btn_renwu");
        run.WaitFor("今日能量值: 30");
        return run;
    }

    [Fact]
    public void VipCardsShowPrivilegesAndRechargeNeeded()
    {
        var run = Lobby();
        run.Do("click btn_vip");
        string screen = run.Show();
        // At VIP1 with 10 of the 60 exp needed, the tip asks for 60 - 10 = 50 yuan more.
        Assert.Contains("lb_tip \"再充值 [01FF21]50[-] 元 即可升级为 [FF6F00]VIP2[-]\"", screen);
        Assert.Contains("lb_vip_exp \"10/60\"", screen);
        Assert.Contains("lb_tequan_3 \"专属头像框\"", screen);
        // The first card has no previous button; it appears once the view has moved to the next
        // card.
        Assert.DoesNotContain("btn_pre", screen);
        run.Do("click btn_next");
        run.Do("wait 2");
        Assert.Contains("btn_pre <> *", run.Show());
        run.Do("click btn_chongzhi");
        Assert.NotNull(UI.GetUI<UI_shop_new>());
    }

    [Fact]
    public void TopVipTierShowsHighestLevel()
    {
        var run = Lobby();
        // Raising the level before opening makes the window show the top tier, with its bar full
        // at 1.
        UserManager.VIP = 3;
        run.Do("click btn_vip");
        string screen = run.Show();
        Assert.Contains("当前为VIP3，已达最高VIP等级", screen);
        Assert.DoesNotContain("lb_next_vip", screen);
        Assert.Equal(1f, UI.GetUI<UI_VIPtequan>().mProVip.value);
    }

    [Fact]
    public void PaidOrderRaisingVipOpensLevelUp()
    {
        var run = Lobby();
        run.Do("click btn_shop");
        NativeSDK.NextPayResult = 0;
        run.Do("click item_shop");
        run.Do("click btn_wechat");
        // Paying for the first shop offer raises the level, so the level-up window opens with a
        // 5-second countdown; after 6.5 seconds it has closed and the recharge message shows.
        string screen = run.WaitFor("确定(5)");
        Assert.Contains("lb_attr_1 \"每日兑换3次\"", screen);
        Assert.Equal(2, UserManager.VIP);
        Assert.Equal(10, UserManager.VIPExp);
        run.Do("wait 6.5");
        screen = run.Show();
        Assert.DoesNotContain("lb_btn_downcount", screen);
        Assert.Contains("充值成功，获得60000金币", screen);
    }

    [Fact]
    public void VipExpCarriesOverLevelsAndStopsAtTop()
    {
        UserManager.VIP = 0;
        UserManager.VIPExp = 5;
        // From VIP0 with 5 exp, adding 60 climbs two levels and leaves 5 over, and it returns true
        // because the level rose.
        Assert.True(UserManager.AddVipExp(60));
        Assert.Equal(2, UserManager.VIP);
        Assert.Equal(5, UserManager.VIPExp);
        // Adding 100 at VIP2 raises no level, so it returns false; 9999 more reaches VIP3 and
        // stops there.
        Assert.False(UserManager.AddVipExp(100));
        Assert.True(UserManager.AddVipExp(9999));
        Assert.Equal(3, UserManager.VIP);
    }

    [Fact]
    public void DailyMissionsSortAndClaimEnergy()
    {
        var run = Missions();
        var rows = UI.GetUI<UI_Mission>().mScrollView.GetComponentsInChildren<Item_Mission>();
        Assert.Equal(5, rows.Length);
        // Five rows spaced 100 apart put task 4 first at 0 and task 5 last at -400, so the list is
        // sorted before layout.
        Assert.Equal(0f, rows.Single(r => r.info.vo_task.ID == 4).transform.localPosition.y);
        Assert.Equal(-400f, rows.Single(r => r.info.vo_task.ID == 5).transform.localPosition.y);
        run.Do("click item_btn_get");
        string screen = run.WaitFor("今日能量值: 40");
        Assert.Contains("SUB_GP_TASK_ENERGY_GET UserID=1001 TaskID=4", TestServer.Log);
        Assert.Equal(2, Count(screen, "item_spr_geted"));
        // The energy bar reads 40 of a 108 maximum, compared to three decimals.
        Assert.Equal(40f / 108f, UI.GetUI<UI_Mission>().mProEnergy.value, 3);
    }

    [Fact]
    public void ChestClaimsOnlyWhenReachable()
    {
        var run = Missions();
        // Remembering the log length lets later checks look only at lines printed after this
        // point.
        int from = TestServer.Log.Length;
        // Before enough energy, tapping chest 2 opens its reward preview instead of claiming.
        run.Do("click item_box_2/item_spr_box");
        Assert.NotNull(UI.GetUI<UI_BagLevelGift>());
        UI.ExitUI<UI_BagLevelGift>();
        run.Do("click item_btn_get");
        run.WaitFor("今日能量值: 40");
        Assert.DoesNotContain("SUB_GP_TASK_PROGRESS_AWARD", TestServer.Log.Substring(from));
        // Once task 4's claim has raised energy from 30 to 40, the same tap claims the chest.
        run.Do("click item_box_2/item_spr_box");
        run.Until(screen => Count(screen, "item_spr_get <>") == 2);
        Assert.Contains("SUB_GP_TASK_PROGRESS_AWARD UserID=1001 ConfID=2", TestServer.Log.Substring(from));
        Assert.Equal(6, MissionManager.mStatus);
    }

    /// <summary>
    /// Clicks the go button of the row of task id, as the host would if it could tell the rows apart.
    /// </summary>
    static void Go(int id)
    {
        var row = UI.GetUI<UI_Mission>().mScrollView.GetComponentsInChildren<Item_Mission>().Single(r => r.info.vo_task.ID == id);
        // Calls the row's click handler directly with its go button, found by task id, since every
        // row's go button has the same name.
        row.OnButtonClick(row.mBtnGo);
    }

    [Fact]
    public void MissionGoOpensShopOrBag()
    {
        var run = Missions();
        Go(2);
        Assert.NotNull(UI.GetUI<UI_shop_new>());
        Assert.Null(UI.GetUI<UI_Mission>());
        UI.ExitUI<UI_shop_new>();
        // Reopening must wait until the mission window is active again before Go can find its
        // rows.
        run.Do("click btn_renwu");
        run.Until(screen => UI.GetUI<UI_Mission>().gameObject.activeSelf);
        Go(3);
        Assert.NotNull(UI.GetUI<UI_Bag>());
        Assert.Null(UI.GetUI<UI_Mission>());
    }

    [Fact]
    public void EnergyRepliesCountOnceAndUnknownTasksAreIgnored()
    {
        Missions();
        // A repeated reply for task 4 adds its energy once (30 to 40), and a reply for unknown
        // task 99 is ignored.
        MissionManager.RefershTask(new CMD_GP_TaskEnergyGetRet() { TaskID = 4 });
        MissionManager.RefershTask(new CMD_GP_TaskEnergyGetRet() { TaskID = 4 });
        MissionManager.RefershTask(new CMD_GP_TaskEnergyGetRet() { TaskID = 99 });
        Assert.Equal(40, MissionManager.mCurEnery);
        Assert.True(MissionManager.dic_task[4].IsGet);
    }

    [Fact]
    public void NoviceTasksListAndClaim()
    {
        // Novice tasks are checked on the phone account.
        var run = Lobby(true);
        run.Do("click btn_freegold");
        run.Do("click btn_renwu_new");
        string screen = run.WaitFor("参加1次竞技赛");
        Assert.Contains("item_lb_award \"红包券x100\"", screen);
        Assert.Contains("item_btn_go <> *", screen);
        run.Do("click item_btn_get");
        // Waits until the claim button is gone, since the claim completes only after the server
        // replies.
        screen = run.Until(text => !text.Contains("item_btn_get"));
        Assert.Contains("SUB_GP_NOVICE_TASK_AWARD UserID=1002 TaskID=1", TestServer.Log);
        Assert.Equal(2, Count(screen, "item_spr_geted"));
    }
}
