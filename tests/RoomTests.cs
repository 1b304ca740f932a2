using UnityEngine;
using Xunit;

public class RoomTests
{
    /// <summary>
    /// Logs in as the guest and enters the fishing room by quick start; the other player (Guest2, VIP 3)
    /// joins and the level award arrives with the scene.
    /// </summary>
    static GameRun Room()
    {
        var run = new GameRun();
        run.Do("click btn_xieyi");
        run.Do("click btn_quick_start");
        run.WaitFor("btn_quickgo");
        run.Do("wait 1");
        run.Do("click btn_quickgo");
        run.WaitFor("lb_btn_ok");
        return run;
    }

    [Fact]
    public void EnterSeeJoinLevelAwardBagHandbookAndBack()
    {
        var run = Room();
        string screen = run.Show();
        Assert.Contains("KindID=1", TestServer.Log);
        // Both seats' info panels, the VIP banner of the joining player, the level award with its items.
        Assert.Contains("lb_nick \"Tester\"", screen);
        Assert.Contains("lb_nick \"Guest2\"", screen);
        Assert.Contains("lb_lv \"7级\"", screen);
        Assert.Contains("lb_name \"Guest2\"", screen);
        Assert.Contains("lb_lv \"4\"", screen);
        Assert.Contains("item_lb_count \"x5000\"", screen);
        // The award's gold goes to the player's score at the table.
        Assert.Equal(105000, SceneLogic.Instance.FModel.GetScoreBySeat(0));
        Assert.Equal("Guest2", SceneLogic.Instance.FModel.GetTabPlayerByCSeat(1).mPlayerInfo.NickName);
        run.Do("wait 7");
        screen = run.Show();
        Assert.DoesNotContain("lb_btn_ok", screen);
        Assert.DoesNotContain("lb_name \"Guest2\"", screen);

        run.Do("click btn_bag");
        screen = run.Show();
        Assert.Contains("item_lb_lock \"招财猫解锁\"", screen);
        Assert.Contains("item_lb_count \"x5\"", screen);
        run.Do("click btn_tujian");
        Assert.Contains("item_lb_mul \"20倍\"", run.Show());
        run.Do("click menu_teshu");
        Assert.Contains("item_lb_mul \"200倍\"", run.Show());
        run.Do("click btn_close");

        run.Do("wait 0.2");
        run.Do("click btn_exit");
        run.WaitFor("02_jjs");
        run.Do("wait 0.2");
        Assert.DoesNotContain("btn_tujian", run.Show());
        run.WaitLog("SUB_GR_USER_STANDUP");
    }

    [Fact]
    public void CannonLevelListAndBagLockRules()
    {
        var run = Room();
        run.Do("click btn_lv_list");
        string screen = run.Show();
        // Member order 1 unlocks levels 1 and 2 of cannon 1; level 1 is in use.
        Assert.Contains("lb_select_info \"1级炮台\"", screen);
        Assert.Contains("lb_normal_info \"2级炮台\"", screen);
        Assert.DoesNotContain("3级炮台", screen);
        run.Do("click item_lv#2");
        // (the server stand-in prints this code under another name)
        run.WaitLog("LrCfgID=1 LrLevel=2");

        // The plaza owns cannon 672 to the player until 2030: it is unlocked, and picking it
        // changes the cannon. 671's time has passed: it stays locked, and picking it sends nothing.
        run.Do("click btn_bag");
        screen = run.Show();
        Assert.Contains("item_spr_icon <lcr_671>\n  item_spr_select <>\n  item_lb_lock \"招财猫解锁\"", screen);
        Assert.Contains("item_spr_icon <lcr_672>\n  item_spr_select <>\n  item_lb_lock \"\"", screen);
        run.Do("click item_launcher#1");
        run.Do("click item_launcher#2");
        run.WaitLog("LrCfgID=672 LrLevel=");
        Assert.DoesNotContain("LrCfgID=671", TestServer.Log);

        // A room with one cannon never opens the quick bag.
        UI_3D_Bag.Clear();
        SceneLogic.Instance.RoomVo.Launchers = new uint[0];
        SceneLogic.Instance.RoomVo.ActiveLaunchers = new uint[] { 1 };
        run.Do("click btn_bag");
        Assert.Null(UI.GetUI<UI_3D_Bag>());
    }

    [Fact]
    public void HelpOpensFromTheRoomAndCloses()
    {
        var run = Room();
        run.Do("click btn_help");
        Assert.NotNull(UI.GetUI<UI_Help>());
        run.Do("click btn_close");
        run.Do("wait 0.2");
        Assert.Null(UI.GetUI<UI_Help>());
    }

    [Fact]
    public void OutOfGoldExitOffersChangeTableOrGoOn()
    {
        var run = Room();
        run.Do("click btn_ok");
        SceneLogic.Instance.FModel.SetScore(0, 0);
        run.Do("click btn_exit");
        string screen = run.Show();
        Assert.Contains("lb_number", screen);
        Assert.Contains("btn_redbattle", screen);
        run.Do("click btn_go");
        run.Do("wait 0.2");
        Assert.DoesNotContain("btn_redbattle", run.Show());
        run.Do("click btn_exit");
        int sits = Count(TestServer.Log, "SUB_GR_USER_SITDOWN TableID=65535");
        run.Do("click btn_change_desk");
        run.Do("wait 0.2");
        run.WaitFor("lb_btn_ok");
        Assert.Equal(sits + 1, Count(TestServer.Log, "SUB_GR_USER_SITDOWN TableID=65535"));
        Assert.Null(UI.GetUI<UI_ExitGame_NoItem>());
    }

    [Fact]
    public void BigWinCounterVortexAndLockEffect()
    {
        var run = Room();
        SceneLogic logic = SceneLogic.Instance;
        // Guest2's bullet caught the shark (a big win): its 20000 gold rolls up over seat 1.
        AnimAwardCount counter = FishGameManager.BattleUI.GetComponentInChildren<AnimAwardCount>();
        Assert.True(counter.mObjAward_1.activeSelf);
        Assert.False(counter.mObjAward_2.activeSelf);
        Assert.DoesNotContain((ushort)1, logic.Fishes.Keys);
        int shown = int.Parse(counter.mLbAward.text);
        run.Do("wait 0.2");
        Assert.InRange(int.Parse(counter.mLbAward.text), shown + 1, 20000);
        // A second big win for the seat adds to the running count.
        Assert.Same(counter, AnimAwardCount.ShowAwardCount(1, 2, 1000));
        Assert.True(counter.mObjAward_1.activeSelf);
        int finished = 0;
        counter.onFinished = (seat, gold) => finished++;
        // The vortex at (3, 2) pulls fish 2 in; it ends there at scale 0 and pays its coins.
        Fish fish = logic.Fishes[2];
        Assert.NotNull(fish.Transform.GetComponent<BlackHoleAction>());
        run.Do("wait 1");
        Assert.Equal(new Vector3(3, 2, 0), fish.Position);
        Assert.Equal(Vector3.zero, fish.Transform.localScale);
        Assert.Null(fish.Transform.GetComponent<BlackHoleAction>());
        Assert.Contains("spr_gold", run.Show());
        // The counter ended, reporting its finish once; the next big win starts a new one.
        Assert.True(counter == null);
        Assert.Equal(1, finished);
        Assert.NotSame(counter, AnimAwardCount.ShowAwardCount(1, 3, 500));
        // The lock effect stays over fish 3 (the scene's centre), and stops once the fish is gone.
        EffFollowPos eff = FishGameManager.BattleUI.GetComponentInChildren<EffFollowPos>();
        Assert.Same(logic.Fishes[3].Transform, eff.mTarget);
        Assert.Equal(SingleTon<SceneObjMgr>.Instance.UICamera.transform.position.x, eff.transform.position.x, 3);
        Object.Destroy(logic.Fishes[3].Transform.gameObject);
        run.Do("wait 0.1");
        Assert.False(eff.enabled);
    }


    static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }
}
