/*
 * Walks the login screen and its dialogs through GameRun against TestServer. LoginDialog ticks the
 * agreement and opens the account dialog. Tests then type, click and wait for screen text, and
 * check TestServer.Log for the requests sent. Different phone accounts lead to different paths:
 * direct login, a logon failure, or an SMS check before login. One test needs no run and checks
 * message registration and the ZJEncrypt map round trip.
 */
using Xunit;

/// <summary>
/// The login jobs L1-L7 against the server stand-in (sample.json).
/// </summary>
public class LoginFlowTests
{
    static GameRun LoginDialog()
    {
        var run = new GameRun();
        run.Do("click btn_xieyi");
        // The agreement must be ticked before the account dialog; LoginDialog does this for every
        // test that uses it.
        run.Do("click btn_account");
        return run;
    }

    [Fact]
    public void QuickStartRegistersAGuestAndEntersTheLobby()
    {
        var run = new GameRun();
        run.Do("click btn_xieyi");
        run.Do("click btn_quick_start");
        // ID 501001 marks the lobby of the new guest, and 0.2 s more frames let the remaining
        // labels fill in.
        run.WaitFor("lb_id \"ID:501001\"");
        run.Do("wait 0.2");
        string screen = run.Show();
        Assert.Contains("lb_nick \"Tester\"", screen);
        Assert.Contains("lb_gold \"100000\"", screen);
        Assert.Contains("lb_ticket \"50\"", screen);
        Assert.DoesNotContain("btn_quick_start", screen);
        // The guest registration request carries Accounts=guest1001 and ValidateFlags=1.
        Assert.Contains("SUB_GP_TOURIST_REG ", TestServer.Log);
        Assert.Contains("Accounts=guest1001 ValidateFlags=1", TestServer.Log);
    }

    [Fact]
    public void AccountLoginChecksTheEntriesThenLogsIn()
    {
        var run = LoginDialog();
        run.Do("click item_btn_ok");
        string screen = run.Show();
        // With empty fields, both the phone hint and the password hint show.
        Assert.Contains("item_lb_phone_tick \"请输入正确的手机号\"", screen);
        Assert.Contains("item_lb_pwd_tick \"请输入6~12位数字或字符\"", screen);
        run.Do("type item_input_phone 13800138000");
        run.Do("type item_input_pwd 123456");
        run.Do("click item_btn_ok");
        Assert.Contains("lb_id \"ID:501002\"", run.WaitFor("lb_nick \"NewPhone\""));
        // The logon request puts Password= before Accounts= for this account, and the log must
        // hold that exact text.
        Assert.Contains("Password=e14fcd72fc01736928c70c08a0328de5 Accounts=13800138000", TestServer.Log);
    }

    [Fact]
    public void MessagesRegisterAndCheckParamDecryptsBack()
    {
        // RegisterCmd must report success.
        Assert.True(NetCmdRegister.RegisterCmd());
        // The logon's CheckParam is the machine ID mapped; the reverse map gives it back, also for
        // text whose mapped bytes are not valid UTF-16 on their own (值).
        foreach (string text in new[] { GameUtils.GetMachineID(), "值班" })
        {
            string check = ZJEncrypt.MapEncrypt(text, 33);
            // MapEncrypt keeps the length, and MapCrevasse, given a blank buffer of that length
            // and the same 33, restores the text.
            Assert.Equal(text.Length, check.Length);
            Assert.Equal(text, ZJEncrypt.MapCrevasse(check, new string(' ', text.Length), 33));
        }
    }

    [Fact]
    public void LogonFailureShowsTheServersReason()
    {
        var run = LoginDialog();
        run.Do("type item_input_phone 13700137000");
        run.Do("type item_input_pwd 123456");
        run.Do("click item_btn_ok");
        string screen = run.WaitFor("帐号或密码错误");
        Assert.Contains("帐号或密码错误", screen);
        // A failed logon shows the server's text and removes the loading label, and no code dialog
        // opens.
        Assert.DoesNotContain("lb_load", screen);
        Assert.Null(UI.GetUI<UI_Login_Code>());
    }

    [Fact]
    public void PhoneRegistrationSendsTheSmsCodeAndLogsIn()
    {
        var run = LoginDialog();
        run.Do("click item_btn_register");
        run.Do("type item_input_phone 13800138000");
        run.Do("click item_btn_getcode");
        // Requesting a code starts the "重新获取(" countdown on the button.
        Assert.Contains("重新获取(", run.WaitFor("重新获取("));
        run.Do("type item_input_code 1234");
        run.Do("type item_input_pwd 123456");
        run.Do("click item_btn_ok");
        Assert.Contains("lb_nick \"NewPhone\"", run.WaitFor("lb_nick \"NewPhone\""));
        Assert.Contains("SMS phone=13800138000", TestServer.Log);
        // The registration request holds the account with a machine ID and VerifyCode=1234, after
        // the SMS request.
        Assert.Contains("Accounts=13800138000 szMachineID=", TestServer.Log);
        Assert.Contains("VerifyCode=1234", TestServer.Log);
    }

    [Fact]
    public void RegistrationFollowsTheAgreementTick()
    {
        var run = LoginDialog();
        run.Do("click item_btn_register");
        // The register page starts ticked; unticking it makes OK refuse with the agreement
        // message.
        Assert.Contains("item_spr_agree_tick", run.Show());
        run.Do("click item_btn_xieyi");
        Assert.DoesNotContain("spr_agree_tick", run.Show());
        run.Do("type item_input_phone 13800138000");
        run.Do("type item_input_code 1234");
        run.Do("type item_input_pwd 123456");
        run.Do("click item_btn_ok");
        Assert.Contains("进入游戏需先同意", run.Show());
    }

    [Fact]
    public void SmsCheckAtLoginAsksForTheCodeThenLogsIn()
    {
        var run = LoginDialog();
        run.Do("type item_input_phone 13900139000");
        run.Do("type item_input_pwd 123456");
        run.Do("click item_btn_ok");
        // This account triggers the SMS check, and the prompt shows the phone masked.
        Assert.Contains("139****9000", run.WaitFor("139****9000"));
        run.Do("click btn_ok");
        // An empty code is refused in a message box, which btn_box_ok closes before the code is
        // typed.
        Assert.Contains("lb_msg \"请输入验证码\"", run.Show());
        run.Do("click btn_box_ok");
        run.Do("type input_code 5678");
        run.Do("click btn_ok");
        string screen = run.WaitFor("lb_nick \"Verified\"");
        Assert.Contains("lb_id \"ID:501003\"", screen);
        // Verified login reaches ID 501003 through SUB_GP_MOBILE_VERIFY_LOGON and closes the code
        // dialog.
        Assert.Null(UI.GetUI<UI_Login_Code>());
        Assert.Contains("SUB_GP_MOBILE_VERIFY_LOGON", TestServer.Log);
    }

    [Fact]
    public void ForgottenLoginPasswordIsResetWithTheSmsCode()
    {
        var run = LoginDialog();
        run.Do("click item_btn_forget");
        Assert.Contains("lb_pwd_tip \"请设置密码\"", run.Show());
        run.Do("type item_input_phone 13800138000");
        run.Do("type item_input_code 1234");
        run.Do("type item_input_pwd 654321");
        run.Do("click item_btn_ok");
        // The reset is sent as SUB_GP_MOBILE_MODIFY_PASSWORD, and the dialog closes on success.
        Assert.Contains("密码修改成功", run.WaitFor("密码修改成功"));
        Assert.Null(UI.GetUI<UI_LoginForget>());
        Assert.Contains("SUB_GP_MOBILE_MODIFY_PASSWORD Cur", TestServer.Log);
    }

    [Fact]
    public void SafeBoxPasswordMustBeEightDigitsOtherThanTheLoginPassword()
    {
        var run = new GameRun();
        // InitData(false) opens the dialog for the safe box. The login password is set to the MD5
        // of 12345678, so that value counts as a clash.
        UserManager.LoginPassword = GameUtils.CalMD5("12345678");
        UI.EnterUI<UI_LoginForget>(GameEnum.All).InitData(false);
        run.Do("type item_input_phone 13800138000");
        run.Do("type item_input_code 1234");
        Assert.Contains("请输入8位新保险箱密码", run.Show());
        run.Do("type item_input_pwd 1234567");
        // Seven digits show the 8-digit hint, and 12345678 is refused as equal to the login
        // password before 87654321 succeeds.
        Assert.Contains("请输入8位数字密码", run.Show());
        run.Do("type item_input_pwd 12345678");
        run.Do("click item_btn_ok");
        Assert.Contains("密码不能与登录密码相同", run.Show());
        run.Do("type item_input_pwd 87654321");
        run.Do("click item_btn_ok");
        Assert.Contains("保险箱密码修改成功", run.WaitFor("保险箱密码修改成功"));
    }

    [Fact]
    public void AgreementOpensAndExitConfirmQuits()
    {
        var run = new GameRun();
        run.Do("click btn_show_xieyi");
        Assert.Contains("dialog_xieyi", run.Show());
        run.Do("click item_btn_close");
        Assert.DoesNotContain("dialog_xieyi", run.Show());
        // Escape opens the exit confirm, and OK logs "[SDK] exit" in TestServer.Log.
        run.Do("key Escape");
        run.Do("click btn_ok");
        Assert.Contains("[SDK] exit", TestServer.Log);
    }
}
