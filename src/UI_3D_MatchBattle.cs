/*
 * Drives the two-player match battle screen. It binds its widgets by node name, shows both
 * players' names and member badges, and keeps a red/blue share bar and a match countdown up to
 * date. OnNodeAsset must fill the fields before InitData runs. OnNodeLoad subscribes
 * OnRefershRecode to gold-change messages, and OnExit removes that subscription. Each score change
 * computes the red side's share of the two scores: the first one sets the bar at once, and later
 * ones only move the target that Update eases towards. Update also counts the shared match time
 * down one second at a time and opens the waiting screen when it reaches zero.
 */
using UnityEngine;

public class UI_3D_MatchBattle : UILayer
{
    public Transform mTfMenuInfo;
    public GameObject mBtnXiaLa;
    public GameObject mMenuBG;
    public GameObject mBtnAutoLaunch;
    public GameObject mBtnAutoLock;
    public UILabel mLbTime;
    public UILabel mLbRedName;
    public UILabel mLbBlueName;
    public UISprite mSprRedVip;
    public UISprite mSprBlueVip;
    public UISprite mSprWinRed;
    public UISprite mSprWinBlue;
    public UISprite mProRed;
    public Transform mEffPro;

    private bool mIsShowMenu;
    private float _time;
    private float anim_time = 0.1f;
    /// <summary>
    /// -1 marks that no score has arrived yet. Update leaves the bar alone until OnRefershRecode
    /// replaces this with a share between 0 and 1.
    /// </summary>
    private float mTargetPro = -1f;
    private GameObject _eff_auto_launch;
    private GameObject _eff_auto_lock;

    public void InitData()
    {
        FishGameManager.InitData();
        // Stretches the menu's x offset by the view's aspect factor. The product starts from the
        // current position, so a second call would scale it again.
        Vector3 dv = mTfMenuInfo.localPosition;
        dv.x *= Resolution.ViewAdaptAspect;
        mTfMenuInfo.localPosition = dv;

        ShowMenu(false);
        SetDownCount(MatchManager.mMatchTime);

        // Seats 0 and 3 are drawn on the red side. From those seats the local player's name and
        // badge go to the red widgets; from any other seat they go to the blue ones. The opponent
        // is looked up at the same table.
        PlayerInfo info = RoleInfoModel.GetOtherPlayerByTable(RoleInfoModel.Self.TableID, RoleInfoModel.Self.ChairSeat);
        if (RoleInfoModel.Self.ChairSeat == 0 || RoleInfoModel.Self.ChairSeat == 3)
        {
            // Names are cut to fit 106 units of label width.
            mLbRedName.text = GameUtils.SubStringByWidth(mLbRedName, RoleInfoModel.Self.NickName, 106);
            mLbBlueName.text = GameUtils.SubStringByWidth(mLbBlueName, info.NickName, 106);
            UserManager.SetMember(mSprRedVip, null, RoleInfoModel.Self.MemberOrder);
            UserManager.SetMember(mSprBlueVip, null, info.MemberOrder);
        }
        else
        {
            mLbRedName.text = GameUtils.SubStringByWidth(mLbRedName, info.NickName, 106);
            mLbBlueName.text = GameUtils.SubStringByWidth(mLbBlueName, RoleInfoModel.Self.NickName, 106);
            UserManager.SetMember(mSprRedVip, null, info.MemberOrder);
            UserManager.SetMember(mSprBlueVip, null, RoleInfoModel.Self.MemberOrder);
        }
    }

    public void OnRefershRecode(object o)
    {
        if (!RoleInfoModel.IsInRoom)
        {
            return;
        }
        long gold_1 = SceneLogic.Instance.FModel.GetScoreBySeat(RoleInfoModel.Self.ChairSeat);
        long gold_2 = SceneLogic.Instance.FModel.GetScoreByOtherSeat(RoleInfoModel.Self.ChairSeat);
        float pro;
        // Equal scores, including both being zero, give an even 0.5. This also keeps the division
        // below away from a zero sum.
        if (gold_1 == gold_2)
        {
            pro = 0.5f;
        }
        else
        {
            // The bar always shows the red side's share, whichever side the local player is on.
            // For example, red 300 and blue 100 gives 300 / 400 = 0.75.
            if (RoleInfoModel.Self.ChairSeat == 0 || RoleInfoModel.Self.ChairSeat == 3)
            {
                pro = (float)gold_1 / (float)(gold_1 + gold_2);
            }
            else
            {
                pro = (float)gold_2 / (float)(gold_1 + gold_2);
            }
        }
        // The first score places the bar directly, so it does not animate in from its default
        // fill.
        if (mTargetPro == -1f)
        {
            SetPro(pro);
        }
        mTargetPro = pro;
    }

    /// <summary>
    /// Sets the red fill. The red win marker shows only when red is strictly above half; at exactly
    /// 0.5 the blue marker shows.
    /// </summary>
    public void SetPro(float pro)
    {
        mProRed.fillAmount = pro;
        if (mProRed.fillAmount > 0.5f)
        {
            mSprWinRed.alpha = 1f;
            mSprWinBlue.alpha = 0f;
        }
        else
        {
            mSprWinRed.alpha = 0f;
            mSprWinBlue.alpha = 1f;
        }
        // The effect sits at the fill edge, kept 1.5% in from either end. On a bar 400 wide, a
        // fill of 1 puts it at x = 394.
        mEffPro.localPosition = new Vector3(mProRed.width * Mathf.Clamp(mProRed.fillAmount, 0.015f, 0.985f), 0f);
    }

    /// <summary>
    /// Toggles the drop-down menu. Open turns the arrow 180 degrees and slides the menu to y = 60;
    /// closed slides it to y = 666. Both moves take anim_time, which is 0.1 s.
    /// </summary>
    public void ShowMenu(bool is_show)
    {
        mIsShowMenu = is_show;
        if (is_show)
        {
            mBtnXiaLa.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
            TweenPosition.Begin(mMenuBG, anim_time, new Vector3(0f, 60f));
        }
        else
        {
            mBtnXiaLa.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            TweenPosition.Begin(mMenuBG, anim_time, new Vector3(0f, 666f));
        }
    }

    /// <summary>
    /// Shows whole seconds as minutes:seconds, so 125 becomes 02:05. A negative time is logged and
    /// shown as 00:00.
    /// </summary>
    public void SetDownCount(int time)
    {
        if (time < 0)
        {
            LogMgr.LogError("error_time:" + time);
            time = 0;
        }
        mLbTime.text = string.Format("{0:00}:{1:00}", time / 60, time % 60);
    }

    void Update()
    {
        // Each frame moves the bar by max(0.1 * deltaTime, 0.1 * gap²), so it moves fast when far
        // off and at a steady 0.1 per second when close. Lerp clamps its factor at 1, so it lands
        // exactly on the target.
        // Nothing to move towards until the first score has set the target.
        if (mTargetPro != -1f && mProRed.fillAmount != mTargetPro)
        {
            float abs = Mathf.Abs(mProRed.fillAmount - mTargetPro);
            float p = Mathf.Lerp(mProRed.fillAmount, mTargetPro, Mathf.Max(Time.deltaTime * 0.1f / abs, abs * 0.1f));
            SetPro(p);
        }

        // The fishing game manager is advanced by this layer's frame time.
        FishGameManager.Update(Time.deltaTime);

        // The countdown runs only while the match is flagged as running and time remains. _time
        // gathers frame time, at most one second is taken per frame, and the rest carries over to
        // later frames.
        if (MatchManager.mMatchTime > 0 && MatchManager.mIsRun)
        {
            _time += Time.deltaTime;
            if (_time >= 1f)
            {
                _time--;
                MatchManager.mMatchTime--;
                SetDownCount(MatchManager.mMatchTime);
                // Reaching zero stops the match and switches to the waiting screen. The guard
                // above then keeps the count from going below zero.
                if (MatchManager.mMatchTime <= 0)
                {
                    MatchManager.mIsRun = false;
                    UI.EnterUI<UI_3D_MatchWaiting>(GameEnum.Fish_3D);
                }
            }
        }

        // The shared wait time is counted down here too. It can end below zero by up to one
        // frame's time.
        if (MatchManager.mWaitTime > 0f)
        {
            MatchManager.mWaitTime -= Time.deltaTime;
        }
    }

    public override void OnNodeLoad()
    {
        // Outside the 720 layout, the layer's first child is drawn 1.5 times larger.
        if (!GameConfig.IsUI720)
        {
            mTf.GetChild(0).localScale = Vector3.one * 1.5f;
        }
        // Hands this layer's transform to FishGameManager as the battle UI root.
        FishGameManager.BattleUI = mTf;
        // Every gold change recomputes the share bar. OnExit removes this handler using a delegate
        // to the same method.
        EventManager.RegisterGlobalMsg("Msg_GoldNumChange", new System.Action<object>(OnRefershRecode));
    }

    public override void OnEnter()
    {

    }

    public override void OnExit()
    {
        EventManager.UnRegisterGlobalMsg("Msg_GoldNumChange", new System.Action<object>(OnRefershRecode));
        // Leaving the layer shuts down the fishing game manager that InitData initialised.
        FishGameManager.Shutdown();
    }

    /// <summary>
    /// Shows or hides the glow on the auto-fire button. The effect is created once from the shared
    /// prefab, parented to the button, and reused after that. Turning it off only deactivates it.
    /// </summary>
    public void SetAutoLaunch(bool is_auto)
    {
        if (is_auto)
        {
            if (_eff_auto_launch == null)
            {
                _eff_auto_launch = GameUtils.CreateGo(SingleTon<FishResManager>.Instance.mEffAutoBtn,
                                                      mBtnAutoLaunch.transform);
                PSOrder.SetTarget(_eff_auto_launch, mLbTime);
                _eff_auto_launch.transform.localPosition = new Vector3(-2, 6);
            }
            _eff_auto_launch.SetActive(true);
        }
        else
        {
            if (_eff_auto_launch != null)
            {
                _eff_auto_launch.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Works like SetAutoLaunch, but for the auto-lock button, with its own effect instance.
    /// </summary>
    public void SetAutoLock(bool is_auto)
    {
        if (is_auto)
        {
            if (_eff_auto_lock == null)
            {
                _eff_auto_lock = GameUtils.CreateGo(SingleTon<FishResManager>.Instance.mEffAutoBtn,
                                                      mBtnAutoLock.transform);
                PSOrder.SetTarget(_eff_auto_lock, mLbTime);
                _eff_auto_lock.transform.localPosition = new Vector3(-2, 6);
            }
            _eff_auto_lock.SetActive(true);
        }
        else
        {
            if (_eff_auto_lock != null)
            {
                _eff_auto_lock.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Buttons are told apart by GameObject name. The two auto buttons only flip FishGameManager's
    /// flags, and names not listed here are ignored.
    /// </summary>
    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_xiala":
                ShowMenu(!mIsShowMenu);
                break;
            case "btn_setting":
                UI.EnterUI<UI_setting_new>().InitData(true);
                break;
            case "btn_rule":
                // The rule page depends on the game mode: single mode gets the tier table, and
                // other modes get the PK rules.
                if (RoleInfoModel.GameMode == EnumGameMode.Mode_PK_Single)
                {
                    UI.EnterUI<UI_3D_MatchRuleSingle>(GameEnum.Fish_3D).InitData();
                }
                else
                {
                    UI.EnterUI<UI_3D_MatchRulePK>(GameEnum.Fish_3D);
                }
                
                break;
            case "btn_exit":
                UI.EnterUI<UI_3D_MatchExit>(GameEnum.Fish_3D).InitData();
                break;
            case "btn_auto_launch":
                FishGameManager.SetAutoShot(!FishGameManager.AutoShot);
                break;
            case "btn_auto_lock":
                FishGameManager.SetAutoLock(!FishGameManager.AutoLocked);
                break;
            case "btn_tujian":
                UI.EnterUI<UI_TuJian>(GameEnum.Fish_3D).InitData(SceneLogic.Instance.GetRoomCfgID(), 0);
                break;
        }
    }

    /// <summary>
    /// Binds child nodes to the fields above by name. Other names are ignored.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "menu_info":
                mTfMenuInfo = tf;
                break;
            case "btn_xiala":
                mBtnXiaLa = tf.gameObject;
                break;
            case "spr_bg_menu":
                mMenuBG = tf.gameObject;
                break;
            case "lb_time":
                mLbTime = tf.GetComponent<UILabel>();
                break;
            case "btn_auto_launch":
                mBtnAutoLaunch = tf.gameObject;
                break;
            case "btn_auto_lock":
                mBtnAutoLock = tf.gameObject;
                break;
            case "lb_red_name":
                mLbRedName = tf.GetComponent<UILabel>();
                break;
            case "lb_blue_name":
                mLbBlueName = tf.GetComponent<UILabel>();
                break;
            case "spr_red_vip":
                mSprRedVip = tf.GetComponent<UISprite>();
                break;
            case "spr_blue_vip":
                mSprBlueVip = tf.GetComponent<UISprite>();
                break;
            case "spr_win_red":
                mSprWinRed = tf.GetComponent<UISprite>();
                break;
            case "spr_win_blue":
                mSprWinBlue = tf.GetComponent<UISprite>();
                break;
            case "pro_red":
                mProRed = tf.GetComponent<UISprite>();
                break;
            case "eff_pro":
                mEffPro = tf;
                break;
        }
    }
}
