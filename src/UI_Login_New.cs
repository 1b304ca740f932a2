/*
 * Runs the login screen. It restores a saved account from PlayerPrefs and blocks every login
 * button until the agreement tick is set. It sends mobile-registration, tourist-registration or
 * account-login requests to the HttpServer singleton. Replies arrive through OnNetHandle, which
 * OnNodeLoad registers and OnExit removes for the same three command types. A tourist-registration
 * reply is turned straight into an account login. A login success takes either the pending
 * registration credentials or the current login credentials, saves them with SaveAccount and
 * returns to the hall. Register, Login and QuickLogin share the mReg* and mCur* fields, and these
 * decide which credentials a later success or failure uses.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class UI_Login_New : UILayer
{
    /// <summary>
    /// PlayerPrefs key for the single account string that SaveAccount writes and OnNodeLoad splits
    /// back into its three parts.
    /// </summary>
    public const string pre_userinfo_key = "pre_userinfo";
    public Item_Login_Login dialog_login;
    public Item_Login_Register dialog_register;
    public Item_Login_XieYi dialog_xieyi;

    public GameObject mBtnNotice;
    public GameObject mObjNotice;
    public UILabel mLbNotice;
    public UILabel mLbWx;

    public GameObject mObjUserInfo;
    public UILabel mLbAccountTick;
    public UILabel mLbUserName;
    public GameObject mBtnUserLogin;

    public UILabel mLbVersion;

    public GameObject mObjXieYi;

    public GameObject mBtnQuickStart;
    public GameObject mBtnStartGame;

    /// <summary>
    /// Set after a tourist-registration reply so that the following login success is tagged
    /// "reg_youke" instead of "login". Login and that success handler both clear it again.
    /// </summary>
    bool mIsYouKeReg = false;

    /// <summary>
    /// The account restored from PlayerPrefs or confirmed by the last login success. QuickLogin
    /// reuses it, and the account buttons check mIsYouKe before opening the login dialog.
    /// </summary>
    public bool mIsYouKe;
    public string mUserName;
    public string mPassword;

    /// <summary>
    /// Credentials of a pending mobile registration, with mRegPwd already holding the MD5 of the
    /// typed password. While mRegUserName is non-empty, the success and failure handlers use these
    /// instead of the mCur* fields.
    /// </summary>
    string mRegUserName;
    string mRegPwd;

    /// <summary>
    /// Credentials of the last Login call, kept until the server answers with success or failure.
    /// </summary>
    bool mCurIsYouKe;
    string mCurUserName;
    string mCurPwd;

    bool mIsShowNotice = false;

    private static bool is_show_version = true;

    /// <summary>
    /// Stores the account as one space-separated string, so a guest "user1" with password "abc"
    /// becomes "1 user1 abc". OnNodeLoad splits on spaces and reads exactly three fields, so the
    /// username and password are expected to contain no spaces.
    /// </summary>
    public static void SaveAccount(bool is_youke, string username, string pwd)
    {
        PlayerPrefs.SetString(pre_userinfo_key, string.Format("{0} {1} {2}", is_youke ? "1" : "0", username, pwd));
        UserManager.IsYouKe = is_youke;
        PlayerPrefs.Save();
    }

    public void SetShowNotice(bool is_show)
    {
        // Returns before mIsShowNotice changes, so the toggle state only moves while a panel
        // exists.
        if (mObjNotice == null)
        {
            return;
        }
        mIsShowNotice = is_show;
        // Both targets keep x at -502. y 60 is the shown position and y 700 the raised, hidden
        // one, each reached over 0.2 seconds.
        if (mIsShowNotice)
        {
            TweenPosition.Begin(mObjNotice, 0.2f, new Vector3(-502f, 60f));
            // The notice text is refreshed from UserManager on every show, not only the first.
            mLbNotice.text = UserManager.FindAccountNotice;
        }
        else
        {
            TweenPosition.Begin(mObjNotice, 0.2f, new Vector3(-502f, 700f));
        }
    }

    public void Update()
    {
        // Escape toggles the exit-check dialog: it opens the dialog when it is absent and closes
        // it when it is already open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (UI.GetUI<UI_exitcheck>() == null)
            {
                UI.EnterUI<UI_exitcheck>(GameEnum.All).InitData(UI_exitcheck.FunType.Exit);
            }
            else
            {
                UI.ExitUI<UI_exitcheck>();
            }
        }
    }

    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_TOURIST_REG_RES:
                {
                    // Login clears mIsYouKeReg, so the flag has to be set after this call. Set
                    // before it, the success handler would tag the result as a plain login.
                    var cmd = pack.ToObj<CMD_GP_TouristRegRes>();
                    Login(true, cmd.Accounts, cmd.Password);
                    mIsYouKeReg = true;
                    break;
                }
            case NetCmdType.SUB_GP_LOGON_SUCCESS:
                {
                    Tools.HideLoad();
                    ResVersionManager.Clear();

                    // A registration in flight takes priority: its hashed password becomes the
                    // account password and the success is tagged "reg".
                    if (!string.IsNullOrEmpty(mRegUserName))
                    {
                        mIsYouKe = false;
                        mUserName = mRegUserName;
                        mPassword = mRegPwd;
                        ChannelManager.AddFuncInfo(UserManager.GameID.ToString(), "reg");
                    }
                    else
                    {
                        mIsYouKe = mCurIsYouKe;
                        mUserName = mCurUserName;
                        mPassword = mCurPwd;

                        // For an ordinary Login the tag is "reg_youke" right after a tourist
                        // registration, or "login" otherwise. Each tag is sent only when its
                        // ChannelManager switch is on.
                        if (mIsYouKeReg)
                        {
                            mIsYouKeReg = false;
                            if (ChannelManager.IsYouKeReg)
                            {
                                ChannelManager.AddFuncInfo(UserManager.GameID.ToString(), "reg_youke");
                            }
                        }
                        else if (ChannelManager.IsLogin)
                        {
                            ChannelManager.AddFuncInfo(UserManager.GameID.ToString(), "login");
                        }
                    }
                    // These are the credentials QuickLogin reuses on the next start, because
                    // SaveAccount writes them to PlayerPrefs.
                    UserManager.LoginPassword = mPassword;
                    SaveAccount(mIsYouKe, mUserName, mPassword);

                    HallHandle.QueryIndividualInfo();

                    // Sign state is reset before the weekly-sign and novice-pay queries go out for
                    // the newly logged-in UserID.
                    SignManager.__init_tick = false;
                    SignManager.IsSign = false;
                    SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryWeekSign>(NetCmdType.SUB_GP_QUERYWEEKSIGN, new CMD_GP_QueryWeekSign() { UserID = UserManager.UserID });
                    SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryNovicePay>(NetCmdType.SUB_GP_QUERY_NOVICE_PAY, new CMD_GP_QueryNovicePay() { UserID = UserManager.UserID, szMachineID = GameUtils.GetMachineID(), LogonCode = UserManager.LogonCode });

                    GameSceneManager.BackToHall(GameEnum.None, null);
                    break;
                }
            case NetCmdType.SUB_GP_LOGON_FAILURE:
                {
                    var cmd = pack.ToObj<CMD_GP_LogonFailure>();
                    // Result code 100 opens the code-entry UI with the credentials of the request
                    // that failed, checking registration first. The handler takes no action for
                    // any other failure code.
                    if (cmd.ResultCode == 100)
                    {
                        if (!string.IsNullOrEmpty(mRegUserName))
                        {
                            UI.EnterUI<UI_Login_Code>(GameEnum.All).InitData(mRegUserName, mRegPwd);
                        }
                        else
                        {
                            UI.EnterUI<UI_Login_Code>(GameEnum.All).InitData(mCurUserName, mCurPwd);
                        }
                    }
                }
                break;
        }

    }

    public override void OnNodeLoad()
    {
        // Scales the whole layer by 1.5 when the 720 layout flag is off.
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }

        // Marks the user as logged out, closes HttpClient and reconnects the HttpServer singleton
        // that every request on this screen goes through.
        UserManager.IsLogin = false;
        HttpClient.Close();
        SingleTon<HttpServer>.Instance.ReConnect();

        // A right pivot with free resizing keeps the version text anchored at its right edge as
        // its length changes.
        mLbVersion.pivot = UIWidget.Pivot.Right;
        mLbVersion.overflowMethod = UILabel.Overflow.ResizeFreely;
        mLbVersion.text = string.Format("v{0}.{1}", GameConfig.ClientVersionStr, ResVersionManager.GetLocalVersion(GameEnum.All));
        // The collider and click listener are added only when the label has no BoxCollider yet, so
        // reloading the layer does not add them twice. A click goes to OnButtonClick, where the
        // "lb_version" case counts it.
        if (mLbVersion.GetComponent<BoxCollider>() == null)
        {
            mLbVersion.gameObject.AddComponent<BoxCollider>();
            mLbVersion.ResizeCollider();
            UIEventListener.Get(mLbVersion.gameObject).onClick = (GameObject obj) =>
            {
                OnButtonClick(obj);
            };
        }

        // OnExit unregisters these same three commands, so the handler stays active only while
        // this layer is entered.
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_TOURIST_REG_RES, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_LOGON_SUCCESS, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_LOGON_FAILURE, OnNetHandle);

        AudioManager.StopMusic();

        mObjNotice.SetActive(true);
        mBtnNotice.SetActive(true);

        TimeManager.DelayExec(this, 1f, () =>
         {
             SetShowNotice(true);
         });

        // With no saved account, the agreement starts unticked and only the account and
        // quick-start buttons are shown. With one, the agreement counts as given and a single
        // start-game button replaces both.
        string user_info = PlayerPrefs.GetString(pre_userinfo_key, null);
        if(string.IsNullOrEmpty(user_info))
        {
            SetAgreeXieYi(false);
            mObjUserInfo.SetActive(false);
            mBtnUserLogin.SetActive(true);
            mBtnQuickStart.SetActive(true);
            mBtnStartGame.SetActive(false);
        }
        else
        {
            SetAgreeXieYi(true);
            mObjUserInfo.SetActive(true);
            mBtnUserLogin.SetActive(false);
            mBtnQuickStart.SetActive(false);
            mBtnStartGame.SetActive(true);

            string[] list = user_info.Split(' ');
            mIsYouKe = list[0] == "1";
            mUserName = list[1];
            mPassword = list[2];
            if (mIsYouKe)
            {
                mLbUserName.text = mUserName;
                mLbAccountTick.text = "游客帐号";
            }
            else
            {
                // Non-guest names are masked down to their first three and last four characters,
                // so "abcdefghijk" shows as "abc****hijk".
                mLbUserName.text = string.Format("{0}****{1}", mUserName.Substring(0, 3), mUserName.Substring(mUserName.Length - 4));
                mLbAccountTick.text = "手机帐号";
            }
        }

        dialog_login.Hide();
        dialog_register.Hide();
        dialog_xieyi.Hide();

        // The current tick count is appended as a query string, so the URL differs on every call.
        // The body goes to PraseServerConfXML only on HTTP 200.
        GameUtils.DownLoadWWW(this, GameConfig.ServerConfURL + "?" + DateTime.Now.Ticks, (UnityWebRequest www) =>
        {
            if (www.responseCode == 200 &&GameParams.PraseServerConfXML(www.downloadHandler.data))
            {

            }
        });
    }

    public override void OnEnter()
    {
        AudioManager.PlayMusic(GameEnum.All, SingleTon<FishConfig>.Instance.AudioConf.LoginBgm, 1f);
        SDKMgr.GetShareInstallParam();
        // Clears the static flag the first time the stored "version_tip" differs from VersionStr.
        // The flag stays cleared for every later entry while the process lives.
        if (is_show_version && PlayerPrefs.GetString("version_tip") != GameConfig.VersionStr)
        {
            is_show_version = false;
        }
    }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_TOURIST_REG_RES, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_LOGON_SUCCESS, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_LOGON_FAILURE, OnNetHandle);
    }

    /// <summary>
    /// The tick object's active state is itself the agreement flag that the login buttons read. The
    /// register dialog is kept in step with it.
    /// </summary>
    public void SetAgreeXieYi(bool is_agree)
    {
        mObjXieYi.SetActive(is_agree);
        dialog_register.SetAgreeXieYi(is_agree);
    }

    public void Register(string username, string code, string pwd)
    {
        // Stores the pending registration before sending, so the reply handlers can tell a
        // registration from a login.
        mRegUserName = username;
        mRegPwd = GameUtils.CalMD5(pwd);
        string machine_id = GameUtils.GetMachineID();

        Tools.ShowLoad("注册中...", 10f);

        uint cur_time = TimeManager.LocalTime;
        var install = SDKMgr.GetShareInstallParam();
        SingleTon<HttpServer>.Instance.Send<CMD_GP_MobileRegister>(NetCmdType.SUB_GP_MOBILE_REG, new CMD_GP_MobileRegister()
        {
            PlazaVersion = GameConfig.PlazaVersion,
            DeviceType = GameConfig.DeviceType,
            From = install.channel,
            CurTime = cur_time,
            ClientAddress = GameConfig.ClientAddr,

            Accounts = username,
            szMachineID = machine_id,
            Password = mRegPwd,
            VerifyCode = code,
            CheckParam = GameUtils.CalMD5(string.Format("{0}|{1}|{2}", machine_id, cur_time, username)),
            SpreaderID = install.gameid,
            ClientGameID = 5000,
            PlatformID = GameConfig.PayPlatformID,
        });
    }

    /// <summary>
    /// Clears the registration state so that a success falls back to the mCur* credentials. pwd is
    /// sent, and later saved, exactly as passed in; no hashing happens here.
    /// </summary>
    public void Login(bool is_youke, string username, string pwd)
    {
        mIsYouKeReg = false;
        mRegUserName = null;
        mRegPwd = null;

        mCurIsYouKe = is_youke;
        mCurUserName = username;
        mCurPwd = pwd;
        string machine_id = GameUtils.GetMachineID();

        Tools.ShowLoad("登录中....", 10f);

        SingleTon<HttpServer>.Instance.Send<CMD_GP_LogonAccounts>(NetCmdType.SUB_GP_LOGON_ACCOUNTS, new CMD_GP_LogonAccounts()
        {
            PlazaVersion = GameConfig.PlazaVersion,
            ClientAddress = GameConfig.ClientAddr,

            MacID = string.Empty,
            MachineID = machine_id,
            MachineIDEx = GameUtils.CalMD5(machine_id),

            Password = pwd,
            Accounts = username,
            ValidateFlags = 1,
            CheckParam = ZJEncrypt.MapEncrypt(machine_id, 33),
            GameID = 5000,
            PlatformID = GameConfig.PayPlatformID
        });
    }

    /// <summary>
    /// With no known username, sends a tourist registration; its SUB_GP_TOURIST_REG_RES reply makes
    /// OnNetHandle call Login with the returned account. With a known username, logs in directly
    /// with the stored credentials.
    /// </summary>
    public void QuickLogin()
    {
        mRegUserName = null;
        mRegPwd = null;
        if (string.IsNullOrEmpty(mUserName))
        {
            string machine_id = GameUtils.GetMachineID();
            Tools.ShowLoad("登录中...", 10f);
            uint cur_time = TimeManager.LocalTime;
            var install = SDKMgr.GetShareInstallParam();
            SingleTon<HttpServer>.Instance.Send<CMD_GP_TouristReg>(NetCmdType.SUB_GP_TOURIST_REG, new CMD_GP_TouristReg()
            {
                PlazaVersion = GameConfig.PlazaVersion,
                DeviceType = GameConfig.DeviceType,
                From = install.channel,
                CurTime = cur_time,
                ClientAddr = GameConfig.ClientAddr,
                MachineID = machine_id,
                CheckParam = GameUtils.CalMD5(string.Format("{0}|{1}|{2}", machine_id, cur_time, GameConfig.PlazaVersion)),
                SpreaderID = install.gameid,
            });
        }
        else
        {
            Login(mIsYouKe, mUserName, mPassword);
        }
    }

    /// <summary>
    /// Counts clicks on the version label for this layer instance and is never reset.
    /// </summary>
    int __count = 0;
    public override void OnButtonClick(GameObject obj)
    {
        // The case names match the GameObject names bound in OnNodeAsset. The version label
        // reaches this method through the listener added in OnNodeLoad.
        switch (obj.name)
        {
            case "btn_notice":
                SetShowNotice(!mIsShowNotice);
                break;
            case "btn_show_xieyi":
                dialog_xieyi.Show();
                break;
            case "btn_xieyi":
                SetAgreeXieYi(!mObjXieYi.activeSelf);
                break;

            case "btn_switch":
            case "btn_account":
                // Both account buttons require the agreement tick. For a mIsYouKe account the
                // message box must be confirmed before the login dialog opens.
                if (!mObjXieYi.activeSelf)
                {
                    Tools.MessageBox("根据国家相关规定，进入游戏需先同意[c][FBB701]游戏使用许可及服务协议[-][/c]");
                }
                else if (mIsYouKe)
                {
                    Tools.MessageBox("切换账号后，当前游客账号将自动清除，确定要切换账号吗？", () =>
                      {
                          dialog_login.Show(this);
                      }, null);
                }
                else
                {
                    dialog_login.Show(this);
                }
                break;

            case "btn_quick_start":
            case "btn_start_game":
                if (!mObjXieYi.activeSelf)
                {
                    Tools.MessageBox("根据国家相关规定，进入游戏需先同意[c][FBB701]游戏使用许可及服务协议[-][/c]");
                }
                else
                {
                    QuickLogin();
                }
                break;

            case "lb_version":
                {
                    // Clicks 11 to 20 show the install channel. From the 21st click on, the whole
                    // install parameter object is shown as JSON.
                    this.__count++;
                    if (this.__count > 20)
                    {
                        Tools.MessageHint(LitJson.JsonMapper.ToJson(SDKMgr.GetShareInstallParam()).ToString());
                    }
                    else if (this.__count > 10)
                    {
                        Tools.MessageHint(SDKMgr.GetShareInstallParam().channel.ToString());
                    }
                }
                break;

            case "btn_updatetip":
                break;
        }
    }

    /// <summary>
    /// Fills the fields by child-object name, wrapping the three dialogs with BindItem. A child
    /// whose name matches no case is ignored.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "dialog_login":
                dialog_login = this.BindItem<Item_Login_Login>(tf.gameObject);
                break;
            case "dialog_register":
                dialog_register = this.BindItem<Item_Login_Register>(tf.gameObject);
                break;
            case "dialog_xieyi":
                dialog_xieyi = this.BindItem<Item_Login_XieYi>(tf.gameObject);
                break;
            case "btn_notice":
                mBtnNotice = tf.gameObject;
                break;
            case "notice_info":
                mObjNotice = tf.gameObject;
                break;
            case "lb_notice":
                mLbNotice = tf.GetComponent<UILabel>();
                break;
            case "lb_wx":
                mLbWx = tf.GetComponent<UILabel>();
                break;

            case "account_view":
                mObjUserInfo = tf.gameObject;
                break;
            case "lb_username_tick":
                mLbAccountTick = tf.GetComponent<UILabel>();
                break;
            case "lb_username":
                mLbUserName = tf.GetComponent<UILabel>();
                break;
            case "btn_account":
                mBtnUserLogin = tf.gameObject;
                break;

            case "lb_version":
                mLbVersion = tf.GetComponent<UILabel>();
                break;

            case "spr_agree_tick":
                mObjXieYi = tf.gameObject;
                break;

            case "btn_quick_start":
                mBtnQuickStart = tf.gameObject;
                break;

            case "btn_start_game":
                mBtnStartGame = tf.gameObject;
                break;
        }
    }
}
