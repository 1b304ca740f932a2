/*
 * Tests that drive the game through its screens against the sample server: the puffer game, the
 * fish pond and the gomoku popups. Each test builds a GameRun through the shared helpers
 * (PufferRooms and Hatched for the puffer, Pond and Bag for the pond), issues clicks and waits,
 * and reads back both the text dump from Show or WaitFor and the lines the server adds to
 * TestServer.Log. Some tests set static state directly (ItemManager.dic_item, YYCGameConfig
 * limits, UserManager.UserGold, YYCGameManager.MonthCardEndTime) to reach a branch the sample data
 * does not hold. Dispose resets the windows and the connection, so each test starts from a fresh
 * lobby login.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The puffer game (rooms 1 and 2 of kind 5010), the fish pond (kind 5005) and the gomoku popups
/// (kind 402), against sample.json. Each test closes its windows and connection at its end.
/// </summary>
public class BdhtYycWzqTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test and calls Dispose after it, so the open windows
    /// and the server connection, both static, never carry over into the next test.
    /// </summary>
    public void Dispose()
    {
        UI.ExitAllUI();
        NetClient.CloseConnect();
    }


    /// <summary>
    /// The puffer room list, from the lobby's mini-game tab.
    /// </summary>
    static GameRun PufferRooms()
    {
        // The lobby tab "03_xyx" holds the mini-game buttons; btn_bdht is the puffer game, and the
        // room rows (item_room) arrive only after its room list loads.
        var run = ShopTests.Lobby(false);
        run.Do("click 03_xyx");
        run.Do("click btn_bdht");
        run.WaitFor("item_room");
        return run;
    }

    /// <summary>
    /// Room 1 (newcomers) with a puffer hatched and ready to be hit.
    /// </summary>
    static GameRun Hatched()
    {
        var run = PufferRooms();
        // A bare "item_room" clicks the first row, room 1; tests use "item_room#N" for the others.
        run.Do("click item_room");
        run.WaitFor("btn_buy");
        run.Do("click btn_buy");
        // lb_sell_price appears once the server has confirmed the hatch; the 1.2 s wait then lets
        // the hatch animation run out, so that a tap on the puffer counts as a hit.
        run.WaitFor("lb_sell_price");
        run.Do("wait 1.2");
        return run;
    }

    /// <summary>
    /// The pond hall with the help and the gold-pig popups closed (sample: pond level 2, fry 101
    /// gold and 102 box ready, 103 producing and hungry, 104-106 in the bag).
    /// </summary>
    static GameRun Pond()
    {
        var run = ShopTests.Lobby(false);
        run.Do("click 04_yyc");
        run.WaitFor("lb_fishpool_lv");
        // The first close dismisses the help window and the second the gold-pig popup, both shown
        // on entry; the 0.2 s waits let each finish closing before the next click lands.
        run.Do("click btn_close");
        run.Do("wait 0.2");
        run.Do("click btn_close");
        run.Do("wait 0.2");
        return run;
    }

    [Fact]
    public void PickPufferRoom()
    {
        // The three rooms are checked by their puffer sprite, name sprite and entry price (1000,
        // 10000, 200000); the third assert skips the row prefix because the row text is enough to
        // pick it out.
        var run = PufferRooms();
        string screen = run.Show();
        Assert.Contains("item_room <> *\n  spr_ht <hetun_01>\n  spr_room_name <text_cjf>\n  lb_price \"1000\"", screen);
        Assert.Contains("item_room <> *\n  spr_ht <hetun_02>\n  spr_room_name <text_zjf>\n  lb_price \"10000\"", screen);
        Assert.Contains("spr_ht <hetun_03>\n  spr_room_name <text_gjf>\n  lb_price \"200000\"", screen);
        Assert.Contains("KindID=5010", TestServer.Log);

        run.Do("click item_room#2");
        screen = run.WaitFor("btn_sell");
        // The sit-down request carries the table of the room clicked, here 2; the same ChairID
        // appears for room 4 below.
        Assert.Contains("SUB_GR_USER_SITDOWN TableID=2 ChairID=65535", TestServer.Log);
        Assert.Equal(BDHTManager.RoomType.Junior, BDHTManager.EnterRoomType);
        // Room 2 holds a live puffer: it is rebuilt at once at its price.
        Assert.Contains("lb_sell_price \"12000\"", screen);
        // The row shows lb_addmoney and lb_percent for the rebuilt puffer, the same figures a CYP
        // hit gives in room 1.
        Assert.Contains("lb_addmoney \"+1万\"\n  lb_percent \"54.55%\"", screen);
        Assert.Contains("Hetun *", screen);
    }

    [Fact]
    public void HighRoomKeepsItsRedPuffer()
    {
        var run = PufferRooms();
        // Room 4 is the fourth row; it is entered directly, with no purchase, because the sample
        // already keeps a puffer there.
        run.Do("click item_room#4");
        string screen = run.WaitFor("btn_sell");
        Assert.Contains("SUB_GR_USER_SITDOWN TableID=4 ChairID=65535", TestServer.Log);
        // Room 4 holds a live type-4 puffer: it is rebuilt as the red one, and a sale pays coins.
        Assert.Contains("lb_sell_price \"250000\"", screen);
        Assert.Contains("Hetun *", screen);
        run.Do("click btn_sell");
        // The sale goes through the confirm window; the sell animation's clone proves the sale
        // went out.
        run.Do("click btn_yes");
        Assert.Contains("anim_bdht_sell(Clone)", run.WaitFor("anim_bdht_sell(Clone)"));
    }

    [Fact]
    public void HatchPuffer()
    {
        var run = PufferRooms();
        run.Do("click item_room");
        string screen = run.WaitFor("btn_buy");
        // Before the purchase the buy panel shows the room's price and the player name, and no
        // sell button, since there is nothing to sell yet.
        Assert.Contains("lb_buy_price \"x1000\"", screen);
        Assert.Contains("lb_player_name \"Tester\"", screen);
        Assert.DoesNotContain("btn_sell", screen);

        run.Do("click btn_buy");
        screen = run.WaitFor("lb_money_change");
        // The purchase is sent as SUB_C_CLOCK with the room's puffer type; the gold shown drops
        // from 100000 to 99000, the 1000 price, shown as -1000.
        Assert.Contains("SUB_C_CLOCK PufferType=1", TestServer.Log);
        Assert.Contains("lb_gold \"99000\"", screen);
        Assert.Contains("lb_money_change \"-1000\"", screen);
        // After one second the puffer is out: the sell price starts at the purchase price, 1000,
        // and the speech bubble and the sell button appear.
        run.Do("wait 1");
        screen = run.Show();
        Assert.Contains("lb_sell_price \"1000\"", screen);
        Assert.Contains("qipao <>\n  lb_qipao", screen);
        Assert.Contains("btn_sell <> *", screen);
        Assert.Contains("Hetun *", screen);
    }

    [Fact]
    public void ChooseAttackTool()
    {
        var run = Hatched();
        string screen = run.Show();
        // CYP is the tool chosen on entry: its row is the only one whose spr_choose follows (see
        // Chosen); PDG's row shows the larger gain and the lower chance.
        Assert.Contains("item_cyp <> *\n  item <>\n  lb_addmoney \"+1千\"\n  lb_percent \"50.00%\"\n  spr_choose", screen);
        Assert.Contains("item_pdg <> *\n  item <>\n  lb_addmoney \"+1万\"\n  lb_percent \"9.09%\"", screen);
        Assert.Equal(BDHTManager.SelectItem.CYP, BDHTManager.CurSelectItem.SelectItemType);
        Assert.Equal(new[] { "item_cyp" }, Chosen(screen));

        // Choosing another tool moves the marker: both CurSelectItem and the screen then name JMDZ
        // alone, which proves the old marker was cleared.
        run.Do("click item_jmdz");
        screen = run.Show();
        Assert.Equal(BDHTManager.SelectItem.JMDZ, BDHTManager.CurSelectItem.SelectItemType);
        Assert.Contains("lb_percent \"33.33%\"\n  spr_choose", screen);
        Assert.Equal(new[] { "item_jmdz" }, Chosen(screen));
    }

    /// <summary>
    /// The attack tools that show their chosen marker.
    /// </summary>
    static string[] Chosen(string screen)
    {
        // Each tool row is followed by three lines (item, lb_addmoney, lb_percent) and then
        // spr_choose when the row is marked; the regex skips exactly three such lines, so it picks
        // up only marked rows and returns their names in screen order.
        return Regex.Matches(screen, "(item_cyp|item_jmdz|item_sb|item_pdg) <> \\*\n(?:  [^\n]*\n){3}  spr_choose").Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void HitPuffer()
    {
        var run = Hatched();
        // A hit with CYP goes out as SUB_C_OPERATE_FRY with AttackType=1001; waiting for the new
        // sell price of 1200 (up from 1000) waits for the server's answer.
        run.Do("click Hetun");
        string screen = run.WaitFor("lb_sell_price \"1200\"");
        Assert.Contains("SUB_C_OPERATE_FRY PufferType=1 AttackType=1001", TestServer.Log);
        Assert.Contains("lb_percent \"54.55%\"", screen);
        run.Do("wait 0.6");
        screen = run.Show();
        // 0.6 s after the hit, the result notice shows its number with the "good" sprite.
        Assert.Contains("lb_number \"75\"\nspr_notice <good>", screen);

        // JMDZ brings the puffer to the room's top price: it takes no more hits.
        run.Do("click item_jmdz");
        run.Do("click Hetun");
        // 5000 is the price a JMDZ hit brings room 1's puffer to; the 0.5 s wait keeps the next
        // tap clear of the too-frequent check, so the refusal seen is the one for the price cap.
        run.WaitFor("lb_sell_price \"5000\"");
        run.Do("wait 0.5");
        run.Do("click Hetun");
        Assert.Contains("河豚已达到上限,不能继续攻击", run.Show());

        // Selling it and hatching a new one; PDG bursts it.
        run.Do("click btn_sell");
        run.Do("click btn_yes");
        // After the sale the buy button returns; the 2 s wait lets the sell animation end before
        // the next purchase.
        run.WaitFor("btn_buy");
        run.Do("wait 2");
        run.Do("click btn_buy");
        run.WaitFor("lb_sell_price \"1000\"");
        run.Do("wait 1.2");
        run.Do("click item_pdg");
        run.Do("click Hetun");
        // The PDG hit shows 40 and leaves the puffer dead: a second tap is refused with the dead
        // message, and no attack is sent.
        run.WaitFor("lb_number \"40\"");
        run.Do("click Hetun");
        Assert.Contains("河豚已死亡,不能继续攻击", run.Show());
        run.Do("wait 3");
        screen = run.Show();
        // After 3 s the burst message shows, the puffer is gone and the buy button is back, so a
        // new puffer can be hatched.
        Assert.Contains("河豚被打爆了", screen);
        Assert.Contains("btn_buy <> *", screen);
        Assert.DoesNotContain("Hetun", screen);
    }

    [Fact]
    public void HitTooFastIsRefused()
    {
        var run = Hatched();
        run.Do("click item_sb");
        run.Do("click Hetun");
        // The attack goes out 0.4 s after the tap (the sample server leaves it unanswered); a tap
        // within 0.25 s after it is too frequent.
        run.Do("wait 0.45");
        run.Do("click Hetun");
        Assert.Contains("当前操作过于频繁", run.Show());
    }

    [Fact]
    public void SellPuffer()
    {
        var run = Hatched();
        // Taking the log length here lets the check after "No" look only at lines written since,
        // so earlier traffic cannot match it.
        int log = TestServer.Log.Length;
        run.Do("click btn_sell");
        string screen = run.Show();
        Assert.Contains("window_queren <>\n  btn_yes <> *\n  btn_no <> *", screen);
        // Answering no closes the confirm window without sending the sale.
        run.Do("click btn_no");
        Assert.DoesNotContain("window_queren", run.Show());
        Assert.DoesNotContain("SUB_C_COMPOSE_FRY", TestServer.Log.Substring(log));

        run.Do("click btn_sell");
        run.Do("click btn_yes");
        screen = run.WaitFor("anim_bdht_sell(Clone)");
        Assert.Contains("SUB_C_COMPOSE_FRY PufferType=1", TestServer.Log);
        run.Do("wait 2.5");
        screen = run.Show();
        // 104000 is the 99000 left after the purchase plus the 5000 the sale wins, the same sum
        // the room message reports below.
        Assert.Contains("lb_gold \"104000\"", screen);
        // After the sale the room is back to the buy panel at room 1's price, and the sell
        // animation has been removed.
        Assert.Contains("buy <>\n  lb_buy_price \"x1000\"", screen);
        Assert.DoesNotContain("anim_bdht_sell(Clone)", screen);
    }

    [Fact]
    public void PufferRoomMessages()
    {
        var run = Hatched();
        string screen = run.Show();
        // The welcome line and the system line for the hatch sit one after the other, the first in
        // the win-info style.
        Assert.Contains("item_win_info(Clone) \"欢迎来到河豚乐园\"\nitem_sys_info(Clone) \"系统：河豚孵化成功\"", screen);
        run.Do("click btn_sell");
        run.Do("click btn_yes");
        // The sale adds a win-info line naming the seller and the gold won; WaitFor on part of its
        // text waits for it to arrive.
        screen = run.WaitFor("卖出河豚");
        Assert.Contains("item_win_info(Clone) \"Tester卖出河豚，赢得5000金币\"", screen);
    }

    [Fact]
    public void PufferRoomMenu()
    {
        var run = Hatched();
        // The room menu is closed on entry; btn_xiala opens it, and it holds the rule, setting and
        // exit buttons.
        Assert.DoesNotContain("bg_menu", run.Show());
        run.Do("click btn_xiala");
        run.Do("click btn_rule");
        Assert.Contains("window_rule <>\n  btn_close <> *", run.Show());
        run.Do("click btn_close");
        run.Do("click btn_setting");
        Assert.Contains("btn_music_on", run.Show());
        run.Do("click btn_close");
        // The 0.2 s wait lets the settings window finish closing before the exit click.
        run.Do("wait 0.2");

        run.Do("click btn_exit");
        run.WaitFor("03_xyx");
        // Leaving the room sends a stand-up with ForceLeave=1 and a new server-config request,
        // returns to the lobby tab and drops the battle window.
        Assert.Contains("SUB_GR_USER_STANDUP TableID=1 ChairID=0 ForceLeave=1", TestServer.Log);
        Assert.Contains("SUB_GR_SERVER_CONFIG", TestServer.Log);
        Assert.Null(UI.GetUI<UI_BdhtBattle>());
    }

    [Fact]
    public void EnterPond()
    {
        var run = ShopTests.Lobby(false);
        run.Do("click 04_yyc");
        string screen = run.WaitFor("lb_exp");
        // The pond is game kind 5005; its sit-down sends 65535 for both table and chair, unlike
        // the puffer rooms, which name a table.
        Assert.Contains("KindID=5005", TestServer.Log);
        Assert.Contains("SUB_GR_USER_SITDOWN TableID=65535 ChairID=65535", TestServer.Log);
        Assert.Contains("lb_nick \"Tester\"\nlb_id \"ID:501001\"\nlb_lv \"3级\"", screen);
        // The hall shows the player's level and the pond's level and experience, and a state icon
        // over each fish: gold ready, box ready, and feed wanted by the hungry one.
        Assert.Contains("lb_fishpool_lv \"2级\"\nlb_fishpool_exp \"120/300\"", screen);
        Assert.Contains("item_spr_icon <item_gold>\nitem_lb_name \"金币鱼1级\"", screen);
        Assert.Contains("item_spr_icon <item_treasurebox>\nitem_lb_name \"宝箱鱼1级\"", screen);
        Assert.Contains("item_spr_icon <item_fishfood>\nitem_lb_name \"金币鱼2级\"", screen);
        // First visit: the help, and the gold pig holding 5000 gold.
        Assert.NotNull(UI.GetUI<UI_YYC_Help>());
        // These gold, ticket and exp figures are the gold pig's popup, still open here because
        // this test does not go through Pond.
        Assert.Contains("lb_gold \"5000\"\nlb_ticket \"2\"\nlb_exp \"30\"", screen);
    }

    [Fact]
    public void TendPondFish()
    {
        var run = Pond();
        // Clicking a fish opens its progress panel; clicking the progress bar acts on the fish
        // according to its state.
        run.Do("click yyc_fish_103");
        Assert.Contains("item_progress <> *\n  item_lb_time", run.Show());
        // No feed: nothing is sent.
        ItemManager.dic_item.Remove(5001);
        run.Do("click item_progress");
        Assert.Contains("饲料不足！", run.Show());
        ItemManager.dic_item[5001] = 10;
        run.Do("click item_progress");
        // Feeding sends OperType=3 and raises hunger by 30, from 30/100 to 60/100.
        string screen = run.WaitFor("饥饿值+30");
        Assert.Contains("SUB_C_OPERATE_FRY UniqueCode=103 OperType=3", TestServer.Log);
        Assert.Contains("item_lb_jie \"60/100\"", screen);

        run.Do("click yyc_fish_101");
        run.Do("click item_progress");
        // The gold fish's harvest is waited for by the new gold total; after it the fish's icon
        // turns to the happy one.
        screen = run.WaitFor("lb_gold \"101000\"");
        Assert.Contains("spr_gold <>", screen);
        Assert.Contains("item_spr_icon <item_happy>\nitem_lb_name \"金币鱼1级\"", screen);

        run.Do("click yyc_fish_102");
        run.Do("click item_progress");
        // The box fish's harvest pays 5 tickets, shown as a reward item.
        screen = run.WaitFor("item_lb_count \"x5\"");
        Assert.Contains("item_spr_icon <item_ticket>", screen);
    }

    /// <summary>
    /// The bag, opened on the feed; bag cells: 1-3 feed and potions, 4-6 the stocked fry, 7 fry
    /// 104 (gold, level 1), 8 fry 105 (box, level 3), 9 fry 106 (box, level 2), 10-11 empty.
    /// </summary>
    static GameRun Bag()
    {
        // Bag opens the pond's bag over the hall; lb_itemname fills in once the first cell, the
        // feed, is shown.
        var run = Pond();
        run.Do("click btn_bag");
        run.WaitFor("lb_itemname");
        return run;
    }

    [Fact]
    public void BrowsePondBag()
    {
        var run = Bag();
        string screen = run.Show();
        Assert.Contains("item_spr_item_icon <item_feed>\n  item_lb_count \"x10\"", screen);
        // A stocked gold fry shows as "可收获" in place of a count, because its cell belongs to a
        // fish at work in the pond.
        Assert.Contains("item_spr_icon <fry_gold_1>\n  item_spr_item_icon <>\n  item_lb_count \"可收获\"", screen);
        Assert.Contains("lb_itemname \"鱼饲料\"", screen);
        // The attribute line carries NGUI colour codes around the label and the count.
        Assert.Contains("lb_itemattr_1 \"[014C8CFF]数量：[008aff]10\"", screen);
        // item_info#8 is fry 105, a level-3 box fry in the bag: it shows the advanced-fry kind, an
        // upgrade cost of 100 potions, and the stock and refine buttons but no take-back, since it
        // is not in the pond.
        run.Do("click item_info#8");
        screen = run.Show();
        Assert.Contains("lb_name \"宝箱鱼3级\"\nlb_lv \"3\"\nlb_mode \"高级鱼苗\"\nlb_most \"x1\"", screen);
        Assert.Contains("lb_peiyangye \"x100\"", screen);
        Assert.Contains("btn_fy <> *\nbtn_tl <> *", screen);
        Assert.DoesNotContain("btn_sh <>", screen);
    }

    [Fact]
    public void StockFry()
    {
        var run = Bag();
        run.Do("click item_info#8");
        run.Do("click btn_fy");
        // Fry 105 is refused with the pond-level message, so it is never sent to the server.
        Assert.Contains("鱼池等级不足", run.Show());

        run.Do("click item_info#7");
        run.Do("click btn_fy");
        string screen = run.WaitFor("放养成功");
        // Stocking sends OperType=1; the work count goes from 3 to 4 (the pond shows 3/4 on entry)
        // and the cell now offers take-back.
        Assert.Contains("SUB_C_OPERATE_FRY UniqueCode=104 OperType=1", TestServer.Log);
        Assert.Equal(4, YYCGameManager.WorkCount);
        Assert.Contains("btn_sh <> *", screen);

        // Four fish fill a level-2 pond.
        run.Do("click item_info#9");
        run.Do("click btn_fy");
        Assert.Contains("当前鱼池已满", run.Show());
    }

    [Fact]
    public void UpgradeFry()
    {
        var run = Bag();
        run.Do("click item_info#8");
        // 5003 is the advanced potion; 99 is one short of the 100 this upgrade costs.
        ItemManager.dic_item[5003] = 99;
        run.Do("click btn_levelup");
        Assert.Contains("培养液不足", run.Show());
        // A box fry is capped by MaxHighLv (5), not by the gold fry's MaxLowLv (3).
        ItemManager.dic_item[5003] = 120;
        run.Do("click btn_levelup");
        string screen = run.WaitFor("升级成功");
        Assert.Contains("SUB_C_OPERATE_FRY UniqueCode=105 OperType=7", TestServer.Log);
        Assert.Contains("\nlb_name \"宝箱鱼4级\"\nlb_lv \"4\"", screen);
        // 120 potions less the 100 spent leave 20.
        Assert.Equal(20, ItemManager.GetItemCount(5003));

        // A gold fry at MaxLowLv is refused, here when the cap came down under an open panel.
        run.Do("click item_info#7");
        // The panel for fry 104 is already open when the cap drops to 1, so the refusal comes from
        // the check on the click, not from how the panel was drawn.
        YYCGameConfig.MaxLowLv = 1;
        run.Do("click btn_levelup");
        Assert.Contains("鱼苗等级已达最高上限", run.Show());
        Assert.DoesNotContain("UniqueCode=104 OperType=7", TestServer.Log);
        // With the cap back at 3, fry 104 (level 1) can go up to level 2.
        YYCGameConfig.MaxLowLv = 3;
        run.Do("click btn_levelup");
        screen = run.WaitFor("item_spr_icon <fry_gold_2>\nitem_lb_count \"x1\"");
        Assert.Contains("SUB_C_OPERATE_FRY UniqueCode=104 OperType=7", TestServer.Log);
        Assert.Contains("item_spr_icon <fry_gold_2>\nitem_lb_count \"x1\"", screen);
        Assert.Contains("\nlb_name \"金币鱼2级\"\nlb_lv \"2\"", screen);
        // After a gold-fry upgrade no fry is found under id 104, while the bag and the panel show
        // a level-2 gold fry.
        Assert.Null(YYCGameManager.FindFry(104));
        // 5002 is the basic potion; the gold-fry upgrade leaves 26 of them.
        Assert.Equal(26, ItemManager.GetItemCount(5002));
    }

    [Fact]
    public void RefineFry()
    {
        var run = Bag();
        run.Do("click item_info#9");
        run.Do("click btn_tl");
        string screen = run.Show();
        // Refining fry 106, a level-2 box fry, offers 6 feed in exchange.
        Assert.Contains("lb_name \"宝箱鱼2级\"\nlb_ex_count \"x6\"", screen);
        run.Do("click btn_ok");
        run.WaitFor("操作成功");
        run.Do("wait 0.2");
        screen = run.Show();
        Assert.Contains("SUB_C_OPERATE_FRY UniqueCode=106 OperType=2", TestServer.Log);
        Assert.DoesNotContain("lb_ex_count", screen);
        // The feed count goes from 10 to 16, the 6 the refine window offered.
        Assert.Contains("item_spr_item_icon <item_feed>\n  item_lb_count \"x16\"", screen);
        // The emptied cell keeps no text of the fry (its icon is hidden by alpha).
        Assert.Contains("item_spr_icon <fry_box_2>\n  item_spr_item_icon <>\n  item_lb_count \"\"\n  item_lb_level \"\"\n  item_spr_select", screen);
    }

    [Fact]
    public void TakeBackFry()
    {
        var run = Bag();
        // Cell 4 is the first of the stocked fry, 103; taking it back sends OperType=8.
        run.Do("click item_info#4");
        run.Do("click btn_sh");
        run.WaitFor("lb_jie \"60/100");
        Assert.Contains("SUB_C_OPERATE_FRY UniqueCode=103 OperType=8", TestServer.Log);
        // The fry stays in the fry list with Work 0, and its fish is removed from the pond, so the
        // stock button shows again.
        Assert.Equal(0, YYCGameManager.FindFry(103).msg_fry.Work);
        Assert.Null(YYCFishManager.FindFish(103));
        Assert.Contains("btn_fy <> *", run.Show());
    }

    [Fact]
    public void BreedFry()
    {
        var run = Pond();
        run.Do("click btn_peiyu");
        string screen = run.Show();
        // The breeding window shows 30 basic potions and a target level starting at 1; each add
        // raises the level and its cost.
        Assert.Contains("lb_py_chuji \"30\"", screen);
        Assert.Contains("lb_low_lv \"1级\"", screen);
        run.Do("click btn_low_add");
        // At level 2 one basic breed costs 5 potions; reducing back to level 1 makes it cost 1, so
        // the count goes from 30 to 29.
        Assert.Contains("lb_low_lv \"2级\"\nbtn_low_add <> *\nbtn_chuji_one <> *\n  lb_cj_count \"5\"", run.Show());
        run.Do("click btn_low_reduce");
        run.Do("click btn_chuji_one");
        run.WaitFor("lb_py_chuji \"29\"");
        // Breeding is sent as SUB_C_CLOCK with the potion id 5002 and Type=1.
        Assert.Contains("SUB_C_CLOCK ID=5002 Type=1", TestServer.Log);
        run.Do("wait 1.6");
        // After the 1.6 s animation the result shows one level-1 gold fry, and the fry list now
        // holds 108.
        Assert.Contains("item_spr_icon <fry_gold_1>\nitem_lb_count \"x1\"", run.Show());
        Assert.NotNull(YYCGameManager.FindFry(108));
        run.Do("click btn_ok");

        run.Do("click btn_gaoji_one");
        // The advanced breed is refused by the sample server and the window shows its failure
        // message.
        Assert.Contains("培育失败，请稍后再试", run.WaitFor("培育失败"));
        run.Do("click btn_box_ok");
        run.Do("click btn_rule");
        Assert.NotNull(UI.GetUI<UI_YYC_Produce_rule>());
    }

    [Fact]
    public void BreedFryChecks()
    {
        var run = Pond();
        run.Do("click btn_peiyu");
        // 120 advanced potions pay up to level 3 (level 4 costs 125).
        run.Do("click btn_high_add");
        run.Do("click btn_high_add");
        run.Do("click btn_high_add");
        Assert.Contains("培养液不足", run.Show());
        Assert.Contains("lb_high_lv \"3级\"", run.Show());
        // Setting the fry limit to the current count makes any further breed refuse with the
        // bag-full message before anything is sent.
        YYCGameConfig.FryMaxCount = YYCGameManager.mFryList.Count;
        run.Do("click btn_chuji_one");
        Assert.Contains("鱼苗背包已满", run.Show());
    }

    [Fact]
    public void BreedingGift()
    {
        var run = Pond();
        run.Do("click btn_peiyu");
        run.Do("click btn_gift");
        string screen = run.Show();
        // The gift's rewards are shown with counts in 万 units (x7万 is 70000) and its price in
        // yuan.
        Assert.Contains("item_lb_count \"x7万\"", screen);
        Assert.Contains("item_lb_count \"x10\"", screen);
        Assert.Contains("lb_buy \"￥6购买\"", screen);
        run.Do("click btn_buy");
        run.Do("click btn_wechat");
        // Paying goes through the WeChat path of the SDK stub; the test waits until it logs a pay
        // result.
        run.Until(_ => TestServer.Log.Contains("[SDK] pay result="));
        Assert.Contains("[SDK] pay result=", TestServer.Log);
        // The basic potion count reads 30 after the payment.
        Assert.Equal(30, ItemManager.GetItemCount(5002));
    }

    [Fact]
    public void MonthCard()
    {
        var run = Pond();
        run.Do("click btn_monthcard");
        string screen = run.Show();
        // The month card shows its total gold in 万 units, its daily items and a box fry, whose
        // preview opens on a click.
        Assert.Contains("lb_gold \"30万\"", screen);
        Assert.Contains("item_info(Clone) *\n  item_spr_icon <item_gold>\n  item_lb_count \"x1万\"", screen);
        Assert.Contains("item_fry_info(Clone) *\n  item_spr_icon <fry_box_1>", screen);
        Assert.Contains("lb_money \"￥30购买\"", screen);
        run.Do("click item_fry_info(Clone)");
        Assert.NotNull(UI.GetUI<UI_YYC_FryPreview>());
        run.Do("click btn_buy");
        Assert.Contains("btn_wechat", run.Show());
    }

    [Fact]
    public void MonthCardAward()
    {
        var run = Pond();
        // 86400 seconds to a day: an end time ten days ahead makes the card active, so its reward
        // can be claimed today.
        YYCGameManager.MonthCardEndTime = TimeManager.LocalTime + 10 * 86400;
        run.Do("click btn_monthcard");
        string screen = run.Show();
        Assert.Contains("lb_btn_get \"领取\"", screen);
        run.Do("click btn_get");
        // Claiming sends SUB_C_MONTH_CARD_AWARD and adds a level-1 box fry, id 109, to the fry
        // list; the claim button then reads as claimed and is no longer shown as clickable.
        screen = run.WaitFor("lb_btn_get \"已领取\"");
        Assert.Contains("SUB_C_MONTH_CARD_AWARD", TestServer.Log);
        Assert.Contains("item_spr_icon <fry_box_1>\nitem_lb_count \"x1\"", screen);
        Assert.NotNull(YYCGameManager.FindFry(109));
        Assert.DoesNotContain("btn_get <> *", screen);
    }

    [Fact]
    public void FryCatalogue()
    {
        var run = Pond();
        run.Do("click btn_tujian");
        string screen = run.Show();
        // The catalogue opens on the gold fish, up to level 5, and lists no box fish until the
        // other tab is picked.
        Assert.Contains("fishinfo <> *\n  item_spr_fish <fry_gold_5>\n  item_lb_name \"金币鱼5级\"\n  item_lb_count \"5级\"", screen);
        Assert.DoesNotContain("fry_box", screen);
        run.Do("click menu_gaoji");
        screen = run.Show();
        Assert.Contains("menu_gaoji_select", screen);
        Assert.Contains("item_spr_fish <fry_box_1>", screen);
        Assert.DoesNotContain("fry_gold", screen);
        run.Do("click fishinfo#5");
        Assert.Contains("lb_name \"宝箱鱼1级\"", run.Show());
    }

    [Fact]
    public void SelectFryForCompose()
    {
        var run = Pond();
        run.Do("click btn_hecheng");
        run.Do("click slot_1");
        string screen = run.Show();
        Assert.Contains("item_fish <> *\n  item_spr_icon <fry_gold_1>", screen);
        Assert.Contains("item_spr_icon <fry_box_2>", screen);
        run.Do("click item_fish#2");
        run.Do("click btn_ok");
        run.Do("wait 0.2");
        // item_fish#2 in slot 1's list is fry 105, so slot 1 now shows a level-3 box fry.
        Assert.Contains("slot_1 <> *\n  spr_fry_1 <fry_box_3>", run.Show());
        // The second slot lists only fry of the same kind and level, not the one already chosen.
        run.Do("click slot_2");
        // The sample holds no other level-3 box fry, so slot 2's list comes up empty.
        Assert.DoesNotContain("item_fish <>", run.Show());
    }

    [Fact]
    public void GoldPig()
    {
        var run = Pond();
        run.Do("click btn_pigbaby");
        run.Do("click btn_get");
        // Claiming the pig pays its 5000 gold and 2 tickets and zeroes CollectScore.
        string screen = run.WaitFor("x5000");
        Assert.Contains("SUB_C_GOLD_PIG", TestServer.Log);
        Assert.Contains("item_lb_count \"x2\"", screen);
        Assert.Equal(0, YYCGameManager.CollectScore);
        run.Do("click btn_ok");
        run.Do("wait 0.2");
        run.Do("click btn_pigbaby");
        run.Do("click btn_get");
        // With CollectScore at zero, a second claim is refused with the no-earnings message.
        Assert.Contains("暂无可领取的收益", run.Show());
    }

    [Fact]
    public void LeavePond()
    {
        var run = Pond();
        run.Do("click btn_fishpool");
        // The pond window shows 3 fish at work of the 4 a level-2 pond holds.
        Assert.Contains("lb_fry_num \"3/4\"", run.Show());
        run.Do("click btn_close");
        run.Do("click btn_show_menu");
        run.Do("click btn_rule");
        Assert.NotNull(UI.GetUI<UI_YYC_Help>());
        run.Do("click btn_close");
        run.Do("wait 0.2");
        run.Do("click btn_back");
        run.WaitFor("03_xyx");
        // Leaving sends a stand-up for table 7 with ForceLeave=1, closes the hall and empties the
        // fish table, so no pond fish carry into the lobby.
        Assert.Contains("SUB_GR_USER_STANDUP TableID=7 ChairID=0 ForceLeave=1", TestServer.Log);
        Assert.Null(UI.GetUI<UI_YYC_MainHall>());
        Assert.Empty(YYCFishManager.dic_fish);
    }

    [Fact]
    public void WinLossCap()
    {
        var run = ShopTests.Lobby(false);
        run.Do("click 03_xyx");
        run.Do("click btn_wzq");
        // btn_wzq logs into gomoku, kind 402; the cap popup is then opened directly rather than
        // through the game's screens.
        run.Until(_ => TestServer.Log.Contains("KindID=402"));
        UserManager.UserGold = 50000000;
        UI.EnterUI<UI_WZQ_guidefee>(GameEnum.WZQ).InitData();
        // With 50,000,000 gold carried, the cap opens at 20,000,000.
        Assert.Contains("input_gold {20,000,000}", run.Show());
        run.Do("click btn_reset");
        run.Do("click btn_100w");
        run.Do("click btn_10w");
        // After a reset the amount buttons add up: 1,000,000 plus 100,000 gives 1,100,000.
        Assert.Contains("input_gold {1,100,000}", run.Show());
        run.Do("click btn_moren");
        run.Do("click btn_ok");
        run.Until(_ => UI.GetUI<UI_WZQ_guidefee>() == null);
        // btn_moren brings back 20,000,000, and that is the value sent as the trans score; the
        // popup then closes and no pending text is left.
        Assert.Contains("SUB_C_SET_TRANS_SCORE Score=20000000", TestServer.Log);
        Assert.Null(UI.GetUI<UI_WZQ_guidefee>());
        Assert.DoesNotContain("设置中", run.Show());
    }

    [Fact]
    public void WinLossCapChecks()
    {
        var run = new GameRun(false);
        UserManager.UserGold = 50000;
        UI.EnterUI<UI_WZQ_guidefee>(GameEnum.WZQ).InitData();
        // The cap is clamped to the gold carried.
        Assert.Contains("input_gold {50,000}", run.Show());
        run.Do("click btn_1000w");
        // With only 50,000 gold carried, adding 10,000,000 still leaves the cap at 50,000.
        Assert.Contains("input_gold {50,000}", run.Show());
        run.Do("type input_gold 12a3");
        // Typing drops the letter: "12a3" becomes 123.
        Assert.Contains("input_gold {123}", run.Show());
        run.Do("click btn_ok");
        // 123 is below the 100,000 minimum, so the popup refuses it and stays open.
        Assert.Contains("输赢上限最低为10万", run.Show());
        run.Do("click btn_reset");
        run.Do("click btn_ok");
        // After a reset the amount is refused with the input-error message.
        Assert.Contains("金额输入错误", run.Show());
    }

    [Fact]
    public void GameRecord()
    {
        var run = new GameRun(false);
        UI.EnterUI<UI_WZQ_record>(GameEnum.WZQ).InitData(new CMD_S_TransRecordRet()
        {
            TransList = new tagTransRecord[]
            {
                new tagTransRecord { Type = 1, GameID = 502001, NickName = "Alice", Score = 1500000, RecordTime = new SYSTEMTIME { Year = 2026, Month = 12, Day = 12, Hour = 9, Minute = 5, Second = 7 } },
                new tagTransRecord { Type = 0, GameID = 502002, NickName = "Bob", Score = 200000, RecordTime = new SYSTEMTIME { Year = 2026, Month = 12, Day = 12, Hour = 21, Minute = 30, Second = 0 } },
                new tagTransRecord { Type = 1, GameID = 502001, NickName = "Alice", Score = 80000, RecordTime = new SYSTEMTIME { Year = 2026, Month = 12, Day = 13, Hour = 8, Minute = 0, Second = 0 } },
            },
        });
        string screen = run.Show();
        // Type 1 reads as a win with the score in green and Type 0 as a loss in red; scores get
        // thousands separators and times are shown on a 24-hour clock.
        Assert.Contains("item_date(Clone) \"2026/12/12\"\nitem_info(Clone) \"09:05:07  阁下与 [ffea00]Alice [ID:502001][-] 切磋棋艺时大胜，赢得[00ff00]1,500,000[-]金币\"", screen);
        // Rows of one day share one date header, and a new header is added only where the day
        // changes, so the third record opens a second date.
        Assert.Contains("item_info(Clone) \"21:30:00  阁下与 [ffea00]Bob [ID:502002][-] 切磋棋艺时惜败，损失[FF3333FF]200,000[-]金币\"\nitem_date(Clone) \"2026/12/13\"", screen);
        // Only cloned rows carry text; the template rows never show up with a date.
        Assert.DoesNotContain("item_date \"", screen);
        run.Do("click btn_close");
        run.Do("wait 0.2");
        Assert.Null(UI.GetUI<UI_WZQ_record>());
    }

    [Fact]
    public void RoomCapNoticeAndHelp()
    {
        var run = new GameRun(false);
        UI.EnterUI<UI_WZQ_tip>(GameEnum.WZQ).InitData(5000000);
        // 5,000,000 is shown as 500万 inside the room's cap notice.
        Assert.Contains("item_lb_info \"当前房间输赢上限为[ffea00]500万[-]金币\"", run.Show());
        run.Do("click item_btn_ok");
        run.Do("wait 0.2");
        Assert.Null(UI.GetUI<UI_WZQ_tip>());
        UI.EnterUI<UI_WZQ_Help>(GameEnum.WZQ);
        // The help window's close button is found by its name as it stands, hlep_close.
        run.Do("click hlep_close");
        run.Do("wait 0.2");
        Assert.Null(UI.GetUI<UI_WZQ_Help>());
    }
}
