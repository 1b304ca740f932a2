/*
 * Drives a fresh GameRun through the login screen and checks the rendered text from Show: the
 * start buttons and version label, the account notice after a short wait, the agreement prompt on
 * quick start, and Escape opening and closing the exit dialog.
 */
using Xunit;

public class LoginTests
{
    [Fact]
    public void StartOpensLoginScreen()
    {
        var run = new GameRun();
        string screen = run.Show();
        Assert.Contains("btn_quick_start <> *", screen);
        Assert.Contains("btn_account <> *", screen);
        Assert.Contains("lb_version \"v", screen);
        Assert.DoesNotContain("btn_start_game", screen);
        Assert.DoesNotContain("spr_agree_tick", screen);
        Assert.NotNull(UI.GetUI<UI_Login_New>().dialog_login.mInputPhone);
        // The account notice is checked only after 1.2 seconds of game time have run.
        run.Do("wait 1.2");
        Assert.Contains(UserManager.FindAccountNotice, run.Show());
    }

    [Fact]
    public void QuickStartWaitsForTheAgreement()
    {
        var run = new GameRun();
        run.Do("click btn_quick_start");
        Assert.Contains("进入游戏需先同意", run.Show());
        // The prompt must be dismissed before the agreement can be ticked; the tick sprite then
        // appears in the screen text.
        run.Do("click btn_box_ok");
        run.Do("click btn_xieyi");
        Assert.Contains("spr_agree_tick", run.Show());
    }

    [Fact]
    public void EscapeOpensAndClosesExitCheck()
    {
        var run = new GameRun();
        run.Do("key Escape");
        Assert.Contains("确定要退出游戏吗", run.Show());
        // The second Escape closes the dialog; the short wait passes before its absence is
        // checked.
        run.Do("key Escape");
        run.Do("wait 0.2");
        Assert.DoesNotContain("确定要退出游戏吗", run.Show());
    }
}
