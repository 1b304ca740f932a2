/*
 * Exercises the promotion match window against the test server: the invite-reward page, sharing
 * and the QR panel, the paged friends list and the weekly rank. TGMatch logs in through
 * ShopTests.Lobby, waits for the lobby's match dot and opens the window, waiting for a row with
 * three claims so that each test starts on a loaded reward page. Tests read Show's text, the
 * server log and fields of the window's sub-pages, and some feed replies straight into those pages
 * to reach cases the sample data lacks.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The promotion match (J12-J16) against the server stand-in (sample.json: 12 invitees of the guest
/// 1001, rewards 1/2/4 claimed 1/3/1 times, a weekly rank of 5 with 1001 fourth).
/// </summary>
public class TGMatchTests
{
    /// <summary>
    /// Logs in as the guest and opens the promotion match from the lobby, on its reward page.
    /// </summary>
    static GameRun TGMatch()
    {
        var run = ShopTests.Lobby(false);
        // The dot is awaited first so that its presence is settled before claims clear it.
        run.WaitFor("spr_tip_match");
        run.Do("click btn_tg_match");
        run.WaitFor("领取x3");
        return run;
    }

    [Fact]
    public void ClaimingInviteRewardsUpdatesRowsTotalsAndLobbyDot()
    {
        var run = TGMatch();
        string screen = run.Show();
        // These totals fall to zero as the claims below are taken.
        Assert.Contains("item_lb_hongbao \"300\"\nitem_lb_gold \"15000\"", screen);
        Assert.Contains("item_lb_info \"每邀请5位好友\"\nitem_spr_gold <>\nitem_lb_val \"x5000\"\nitem_btn_lingqu <> *\n  item_lb_lingqu \"领取x1\"", screen);
        Assert.Contains("item_lb_info \"好友累计充值100元\"\nitem_spr_redbag <>\nitem_lb_val \"x100\"\nitem_btn_lingqu <>\n  item_lb_lingqu \"领取x0\"", screen);
        Assert.Contains("spr_tip_match", screen);
        var rows = UI.GetUI<UI_TGmatch>().item_hongbao.mItemList;
        // Rows come in the order 1, 3, 4, 2 rather than by id, so the page sorts them before
        // laying them out.
        Assert.Equal(new[] { 1, 3, 4, 2 }, rows.Select(row => row.vo_invite.ID));
        Assert.Equal(-32f, rows[3].transform.localPosition.y);

        // Each click is followed by a WaitFor, so that the server's reply redraws the rows before
        // the next click picks a button by name.
        run.Do("click item_btn_lingqu");
        run.WaitFor("item_lb_gold \"10000\"");
        run.Do("click item_btn_lingqu");
        run.WaitFor("item_lb_gold \"0\"");
        run.Do("click item_btn_lingqu");
        screen = run.WaitFor("item_lb_hongbao \"0\"");
        Assert.Contains("SUB_GP_INVITE_AWARD_GET UserID=1001 ConfID=4 Times=3", TestServer.Log);
        Assert.DoesNotContain("领取x1", screen);
        // Once every claim is taken, no claim button keeps its asterisk and the lobby dot is
        // cleared.
        Assert.DoesNotContain("*\n  item_lb_lingqu", screen);
        Assert.DoesNotContain("spr_tip_match", screen);
    }

    [Fact]
    public void AFailedClaimShowsTheServersTextAndKeepsTheRow()
    {
        var run = TGMatch();
        // A failure result is fed straight into the page; it must show DescribeString as the hint
        // and leave the row's claim count and the gold total unchanged.
        UI.GetUI<UI_TGmatch>().item_hongbao.RefershState(new CMD_GP_InviteAwardGetRet { ResultCode = 1, ConfigID = 1, Times = 1, DescribeString = "领取失败" });
        string screen = run.WaitFor("领取失败");
        Assert.Contains("lb_hint \"领取失败\"", screen);
        Assert.Contains("领取x1", screen);
        Assert.Contains("item_lb_gold \"15000\"", screen);
    }

    [Fact]
    public void SharingGoesToTheSdkAndTheQrPanelDrawsTheShareUrl()
    {
        var run = TGMatch();
        run.Do("click menu_2");
        run.Do("click btn_share_wx");
        run.Do("click btn_share_pyq");
        run.Do("click btn_share_url");
        string url = UserManager.ShareURL;
        Assert.EndsWith("share?gameid=501001", url);
        // The friend share and the timeline share differ only in title and in the timeline flag;
        // both use the same URL and description.
        Assert.Contains("[SDK] share url=" + url + " title=" + UserManager.ShareTitleFriend + " description=" + UserManager.ShareInfo + " system=False timeline=False", TestServer.Log);
        Assert.Contains("[SDK] share url=" + url + " title=" + UserManager.ShareTitle + " description=" + UserManager.ShareInfo + " system=False timeline=True", TestServer.Log);
        Assert.Contains("[SDK] clipboard=" + url, TestServer.Log);
        Assert.Contains("lb_hint \"复制成功\"", run.Show());

        run.Do("click btn_share_ewm");
        Assert.Contains("lb_url \"" + url + "\"", run.Show());
        var qr = UI.GetUI<UI_TGmatch>().item_erweima.mTextureQR.mainTexture;
        Assert.Equal(256, qr.width);
        // The path picks the QR panel's own close button among the others of the same name.
        run.Do("click panel_erweima/btn_close");
        Assert.DoesNotContain("lb_url", run.Show());
    }

    [Fact]
    public void FriendsListPagesTenAtATime()
    {
        var run = TGMatch();
        run.Do("click menu_3");
        // With 12 invitees at ten rows a page, there are two pages.
        string screen = run.WaitFor("lb_page \"1/2\"");
        // The date is built through TimeManager.ToDateStr, so the expected text follows the same
        // time conversion as the screen.
        Assert.Contains("item_lb_no \"1\"\nitem_lb_nickname \"Friend\"\nitem_lb_date \"" + TimeManager.ToDateStr(1797000000, "yyyy/MM/dd") + "\"\nitem_lb_award \"0\"\nitem_lb_money \"100\"\nitem_lb_phone \"end1\"", screen);
        Assert.Contains("item_lb_no \"10\"", screen);
        Assert.Contains("lb_page \"1/2\"", screen);

        // Previous on page 1 and a second Next on page 2 both stay put, so paging stops at both
        // ends.
        run.Do("click btn_pre");
        Assert.Contains("lb_page \"1/2\"", run.Show());
        run.Do("click btn_next");
        run.Do("click btn_next");
        screen = run.Show();
        Assert.Contains("lb_page \"2/2\"", screen);
        Assert.Contains("item_lb_no \"12\"\nitem_lb_nickname \"水母\"", screen);
        // The second page holds just the two remaining rows, 11 and 12.
        Assert.Equal(2, screen.Split('\n').Count(line => line.StartsWith("item_lb_no")));
    }

    [Fact]
    public void WeeklyRankShowsPoolPrizesOwnRankAndFeed()
    {
        var run = TGMatch();
        run.Do("click menu_4");
        string screen = run.WaitFor("lb_total_award \"5000元\"");
        Assert.Contains("lb_count \"12\"\nlb_self_rank \"4\"\nlb_award \"50元\"", screen);
        // Top ranks show a sprite instead of a number, while rank 5 shows its number as text.
        Assert.Contains("item_spr_rank <top_1>\nitem_lb_name \"海豚王\"\nitem_lb_count \"25\"\nitem_lb_award \"150元\"", screen);
        Assert.Contains("item_lb_rank \"5\"\nitem_lb_name \"阿飞\"\nitem_lb_count \"5\"\nitem_lb_award \"40元\"", screen);
        Assert.Contains("\"玩家水母邀请一个新玩家,红包奖池+1元.\"", screen);
        var page = UI.GetUI<UI_TGmatch>().item_tuiguang;
        System.TimeSpan left = page.mTargetTime - TimeManager.Now;
        // The countdown targets midnight of a Monday, and the day label shows whole days left in
        // two digits, so 3 days and 5 hours shows "03".
        Assert.Equal(0, page.mTargetTime.TimeOfDay.Ticks);
        Assert.Equal(System.DayOfWeek.Monday, page.mTargetTime.DayOfWeek);
        Assert.Contains("item_lb_day \"" + left.Days.ToString("00") + "\"", screen);
    }

    [Fact]
    public void APlayerOffTheRankIsNotRankedAndARankPageIsFetchedOnce()
    {
        var run = TGMatch();
        var window = UI.GetUI<UI_TGmatch>();
        // The record list leaves out user 1001 and the count is zero, so the self rank shows the
        // off-rank text with 0 yuan.
        window.item_tuiguang.InitData(new CMD_GP_QueryInviteRankRet
        {
            PoolValue = 100, Number = 0,
            RecordList = new[] { new tagInviteRankRecord { UserID = 3001, NickName = "海豚王", Number = 25 } },
            NotifyList = new tagInviteNotify[0],
        });
        // Split gives one more piece than matches, so an unchanged length after the click means
        // the page, already holding data, sent no second query; the sleep gives any query time to
        // log.
        int asked = TestServer.Log.Split("SUB_GP_QUERY_INVITE_RANK").Length;
        run.Do("click menu_4");
        System.Threading.Thread.Sleep(300);
        string screen = run.Show();
        Assert.Contains("lb_self_rank \"未上榜\"\nlb_award \"0元\"", screen);
        // The top prize is 3% of the pool: 150 of 5000 in the sample, and 3 of 100 here.
        Assert.Contains("item_lb_award \"3元\"", screen);
        Assert.Equal(asked, TestServer.Log.Split("SUB_GP_QUERY_INVITE_RANK").Length);
    }
}
