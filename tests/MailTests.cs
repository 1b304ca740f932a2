/*
 * Tests the lobby mailbox. Mailbox logs in and opens it. Each test reads or claims mails and
 * checks both the rendered screen and the requests recorded in TestServer.Log. Reply injects a
 * server answer by packing a message into a frame, parsing that frame back and posting the first
 * pack to NetEventManager. Claim state is read from the screen text and from MailManager.IsTip.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Each test closes its windows at its end: a window left open keeps its handlers.
/// </summary>
public class MailTests
{
    /// <summary>
    /// Logs in as the guest 1001 and opens the mailbox from the lobby (sample: mail 1 unread with
    /// gold and a rename card, mail 2 read, mail 3 claimed).
    /// </summary>
    static GameRun Mailbox()
    {
        var run = ShopTests.Lobby(false);
        // The lobby's mail tip dot must show before the mailbox button is clicked, and the first
        // mail's detail text must appear before the mailbox is returned.
        run.WaitFor("spr_tip_mail");
        run.Do("click btn_email");
        run.WaitFor("lb_info");
        return run;
    }

    /// <summary>
    /// Queues a plaza reply as if the server had sent it.
    /// </summary>
    internal static void Reply(NetCmdType code, NetCmdBase msg)
    {
        // The message goes through the same ToFrame and ReadFrames round trip as received data.
        // Only the first parsed pack is posted, so a frame that parses into several packs would
        // lose the rest.
        byte[] frame = NetCmdPack.ToFrame(code, msg);
        var packs = new List<NetCmdPack>();
        NetCmdPack.ReadFrames(frame, 0, frame.Length, packs);
        NetEventManager.Post(packs[0]);
    }

    [Fact]
    public void ReadAndClaimMail()
    {
        var run = Mailbox();
        string screen = run.WaitFor("lb_lingqu");
        Assert.Contains("item_lb_title \"维护公告\"\nitem_lb_date \"" + TimeManager.ToDateStr(1796500000, "yyyy-MM-dd") + "\"", screen);
        Assert.Contains("lb_time \"" + TimeManager.ToDateStr(1797000000, "yyyy-MM-dd HH:mm:ss") + "\"\nlb_info \"欢迎来到大厅\"", screen);
        // The gold attachment is shown shortened as x2万, i.e. 20000, and the card as x1. btn_get
        // followed by * is the state before claiming.
        Assert.Contains("item_spr_icon <item_gold> *\nitem_lb_num \"x2万\"\nitem_spr_icon <item_rename> *\nitem_lb_num \"x1\"\nbtn_get <> *", screen);
        // Opening mail 1 sends the operate request with Type=0; the claim below sends Type=1.
        Assert.Contains("SUB_GP_OPERATE_MAIL UserID=1001 MailID=1 Type=0", TestServer.Log);

        run.Do("click btn_get");
        screen = run.WaitFor("lb_yiling");
        Assert.Contains("SUB_GP_OPERATE_MAIL UserID=1001 MailID=1 Type=1", TestServer.Log);
        Assert.DoesNotContain("btn_get <> *", screen);
        // After the claim the lobby mail dot and the claiming text must both be gone.
        Assert.DoesNotContain("spr_tip_mail", screen);
        Assert.DoesNotContain("领取中", screen);

        // Mail 2, then mail 1 again: it stays read and claimed.
        run.Do("click item_btn_read");
        Assert.Contains("lb_info \"服务器维护已完成，感谢您的支持\"", run.Show());
        run.Do("click item_btn_read");
        screen = run.Show();
        Assert.Contains("lb_info \"欢迎来到大厅\"", screen);
        // The form without * followed by the lb_yiling child is the one shown once a mail is
        // claimed.
        Assert.Contains("btn_get <>\n  lb_yiling", screen);
        Assert.DoesNotContain("item_btn_unread", screen);
        Assert.False(MailManager.IsTip);
    }

    [Fact]
    public void ClaimedMailCannotBeClaimedAgainAndReadMailSendsNothing()
    {
        var run = Mailbox();
        UI_mail ui = UI.GetUI<UI_mail>();
        // Mails 2 and 3 are selected directly through SelectMail, not by clicks. Mail 3 is
        // selected last, so its detail and claimed state are what the screen shows.
        foreach (uint id in new uint[] { 2, 3 })
        {
            ui.SelectMail(ui.GetComponentsInChildren<Item_mail>().First(item => item.msg_info != null && item.msg_info.MailID == id));
        }
        string screen = run.Show();
        Assert.Contains("lb_info \"这是您的签到奖励\"\nitem_spr_icon <item_ticket> *\nitem_lb_num \"x10\"\nbtn_get <>\n  lb_yiling", screen);
        // Selecting an already read or claimed mail must not log any operate request for its ID.
        Assert.DoesNotContain("MailID=2", TestServer.Log);
        Assert.DoesNotContain("MailID=3", TestServer.Log);
    }

    [Fact]
    public void FailedClaimChangesNothing()
    {
        var run = Mailbox();
        run.WaitFor("lb_lingqu");
        // Injects a failed claim reply (ResultCode 1) for mail 1. The screen must show its
        // DescribeString, keep the claim button active and leave the mail tip set.
        Reply(NetCmdType.SUB_GP_OPERATE_MAIL, new CMD_GP_OperateMailRet { ResultCode = 1, MailID = 1, Type = 1, DescribeString = "附件已过期" });
        run.Do("wait 0.1");
        string screen = run.Show();
        Assert.Contains("lb_msg \"附件已过期\"", screen);
        Assert.Contains("btn_get <> *\n  lb_lingqu", screen);
        Assert.True(MailManager.IsTip);
    }

    [Fact]
    public void EmptyMailboxShowsTip()
    {
        var run = new GameRun();
        // Builds the empty case without logging in: the mail data gets a zero-length list, and the
        // mail UI is entered and initialised by hand.
        MailManager.InitData(new CMD_GP_MailInfo { MailNumList = new tagMailInfo[0] });
        UI.EnterUI<UI_mail>(GameEnum.All).InitData();
        string screen = run.Show();
        Assert.Contains("non_tip", screen);
        Assert.DoesNotContain("lb_info", screen);
        Assert.DoesNotContain("item_lb_title", screen);
        Assert.False(MailManager.IsTip);
    }
}
