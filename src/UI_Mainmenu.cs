/*
 * Drives the game hall's main lobby screen. It binds named scene nodes to fields, shows the
 * player's profile, and switches between the mode list, the room scroll and the mini-game grid. It
 * also keeps badges and buttons in step with manager state. OnNodeAsset fills the fields,
 * OnNodeLoad registers network and game-event handlers and sends the opening queries, OnEnter
 * resets the layout, and InitData paints the data. Later replies and events pass through
 * OnNetHandle and OnEventHandle into the same refresh methods, while Update runs the novice-gift
 * countdown and a ten-second poll of servers and resources, and OnExit removes the handlers.
 */
using UnityEngine;
using BaseModuleDLL;
using System.Collections.Generic;
using System;
using DataTable2;
using SDKUtility;

public class UI_Mainmenu : UILayer
{
    private static Dictionary<string, int> sNameTable;
    private static Dictionary<string, int> sKeyTable;
    private static System.Action sCallback;

    /// <summary>
    /// Four room slots, one per Icon_* node bound in OnNodeAsset. RefershFish3DInfo pairs slot i
    /// with the i-th server and the i-th time-room config entry, so this length sets how many of
    /// each it reads.
    /// </summary>
    public Item_Mainmenu_Fish3D[] item_daoju = new Item_Mainmenu_Fish3D[4];
    /// <summary>
    /// Screen modes. Only Main, DaoJu and Other have a case in SetMode, so JingDian leaves all
    /// three containers hidden there and does not change the back-view state.
    /// </summary>
    public enum Enum_Mode
    {
        Main,
        DaoJu = 10,
        JingDian = 12,
        Other = 100,
    }

    /// <summary>
    /// Game entry items created in OnNodeAsset for the btn_sh, btn_jsys, btn_wzq and btn_bdht
    /// nodes. Each one gets CheckShow whenever a server list reply arrives.
    /// </summary>
    [HideInInspector]
    public List<Item_Mainmenu_Game> mItemList = new List<Item_Mainmenu_Game>();

    public GameObject mBtnBack;
    public GameObject mObjUserInfo;
    public GameObject mBtnsTopRight;
    public GameObject mBtnsDown;

    public UITexture mTexturePlayer;
    public UISprite mSprFrame; // 玩家头像框
    public UILabel mLbVip;
    public UISprite mSprMember;
    public UILabel mLbLv;
    public UISprite mSprExp;

    public UILabel mLbNickname;
    public UILabel mLbGameID;
    public UILabel mLbGold;
    public UILabel mLbTicket;
    public UILabel mLbExTip;

    /// <summary>
    /// 菜单弹出
    /// </summary>
    public UISprite mSprMenuArrow;
    public GameObject mObjMenuList;

    /// <summary>
    /// 新手礼包
    /// </summary>
    public GameObject mBtnNovicePay;
    public UILabel mLbNoviceDownTime;

    /// <summary>
    /// 免费金币
    /// </summary>
    public GameObject mBtnFreeGold;
    public GameObject mObjTipFreeGold;
    public GameObject mObjFreeGoldInfo;

    /// <summary>
    /// 签到
    /// </summary>
    public GameObject mBtnQianDao;

    /// <summary>
    /// 任务
    /// </summary>
    public GameObject mBtnRenWu;
    public GameObject mObjTipRenWu;
    public GameObject mBtnRenWuNew;
    public GameObject mObjTipRenWuNew;

    public GameObject mObjTipTGMatch;
    public GameObject mObjTipActivity;

    public GameObject mBtnDuiHuan;
    public GameObject mObjTipQianDao;

    /// <summary>
    /// 游戏模块
    /// </summary>
    public GameObject mModelList;
    public UIGrid mGridGame;
    public UIScrollView mScrollRoom;
    public UIGrid mGridBtnDown;

    public GameObject mBtnRank;
    public GameObject mObjTipMail;

    public GameObject mBtnVIP;

    public GameObject mBtnHeroTreasure;
    public GameObject mBtnMonthCard;
    public GameObject mBtnTGMatch;
    public GameObject mYYCTip;
    public UISprite mSprYYCIcon;
    public GameObject mBtnHBZB;
    public GameObject mTipHBZB;

    /// <summary>
    /// Seconds since the last countdown refresh. Starting at 1 makes the first frame with the
    /// novice gift button visible update the label at once.
    /// </summary>
    float _time = 1f;
    /// <summary>
    /// Last mode passed to SetMode. It is also handed to GameManager.QuickStart.
    /// </summary>
    private Enum_Mode mCurMode;
    /// <summary>
    /// Set by RefershFish3DInfo when any room slot has no server. While it is true, Update asks for
    /// the server list again every ten seconds.
    /// </summary>
    private bool is_refer_server = false;
    /// <summary>
    /// Menu-expanded flag. SetBackShow can collapse the menu on screen while leaving this true, so
    /// the menu reopens when the back view is left.
    /// </summary>
    private bool mIsShowMenu;
    /// <summary>
    /// Seconds gathered toward the ten-second poll in Update.
    /// </summary>
    private float _time_refer_server = 0;
    //安卓返回键退出游戏
    void Update()
    {
        // The Escape key (the Android back key) goes through GoBack, which toggles the exit
        // confirmation instead of quitting at once.
        if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
        {
            GoBack();
        }

        // The countdown runs only while the novice gift button is visible. When ShopManager
        // returns an empty string, the button is hidden and this block stops running.
        if (mBtnNovicePay.activeSelf)
        {
            _time += Time.deltaTime;
            // Limits label updates to once per second: deltaTime adds up until it reaches 1, then
            // resets to 0. At 60 fps that is about every 60 frames.
            if (_time >= 1f)
            {
                _time = 0f;
                mLbNoviceDownTime.text = ShopManager.GetDownTimeStr();
                if (string.IsNullOrEmpty(mLbNoviceDownTime.text))
                {
                    mBtnNovicePay.SetActive(false);
                }
            }
        }
        _time_refer_server += Time.deltaTime;
        // Every ten seconds the server list is re-requested (only while room slots were empty) and
        // the resource version is checked.
        if (_time_refer_server > 10f)
        {
            _time_refer_server = 0;
            if (is_refer_server)
            {
                HttpClient.Send(NetCmdType.SUB_GP_GET_LIST, new CMD_GP_GetList());
            }
            // The version check runs on every poll, whatever is_refer_server says. A positive
            // version means new resources exist.
            ResVersionManager.CheckResVerForce(this, GameEnum.All, (ver) =>
            {
                if (ver > 0)
                {
                    // Parking the timer at float.MinValue stops all later polls. Adding one
                    // frame's deltaTime to a single-precision value that large leaves it
                    // unchanged, so it never again passes 10 and the prompt is not shown twice.
                    _time_refer_server = float.MinValue;
                    // The prompt says a resource update was found and asks for a restart.
                    // Confirming exits through SDKMgr.ExitGame.
                    Tools.MessageBox("检测到有新的资源更新，请重启游戏进行更新", () =>
                    {
                        SDKMgr.ExitGame();
                    });
                }
            });
        }
    }

    /// <summary>
    /// Paints the whole screen for the given mode from current manager state, so calling it again
    /// repaints everything. CheckSignState also recomputes the free-gold badge.
    /// </summary>
    public void InitData(Enum_Mode mode)
    {
        RefershFish3DInfo();
        SetMode(mode);
        UpdateUserInfo();
        RefershShouChong();
        RefershNovicePay();
        RefershActicity();
        RefershYYCTip();
        CheckSignState();
    }
    /// <summary>
    /// Builds the four room slots from the server list. Example: with three servers, slot 3 gets
    /// null and is_refer_server becomes true. Update then keeps polling until a SUB_GP_LIST_SERVER
    /// reply calls this again with all slots filled.
    /// </summary>
    void RefershFish3DInfo()
    {
        List<global::tagGameServer> list = HallHandle.GetServerList(1, 0);

        // TimeRoomConf must hold at least item_daoju.Length entries, because daojulist[i] is read
        // for every slot, even one with no server.
        List<TimeRoomVo> daojulist = new List<TimeRoomVo>(SingleTon<FishConfig>.Instance.TimeRoomConf.Values);
        global::tagGameServer sr;
        // Id of the server used last time. It is -1 when the key was never saved.
        var pre_server = PlayerPrefs.GetInt("pre_server_id_", -1);
        // Reset before the loop so the flag reflects only this pass.
        is_refer_server = false;
        for (int i = 0; i < item_daoju.Length; ++i)
        {
            if (list.Count > i)
            {
                sr = list[i];
            }
            else
            {
                sr = null;
            }

            if (sr == null)
                is_refer_server = true;

            // A null server is passed through to the item as is. The slots must already be bound
            // by OnNodeAsset.
            item_daoju[i].InitData(sr, daojulist[i]);
            if (sr != null)
            {
                // Centers the room scroll on the slot of the last-used server. If several match,
                // the last one wins; if none does, centerChildIndex keeps its old value.
                if (sr.ServerID == pre_server)
                {
                    mScrollRoom.GetComponent<UI_WrapScrollViewExt>().centerChildIndex = i;
                }
            }
        }
    }
    public void RefershShouChong()
    {

    }
    public void RefershNovicePay()
    {
        // Shows the button only while ShopManager allows it. Update hides it again once the
        // countdown text runs out.
        mBtnNovicePay.SetActive(ShopManager.IsShowNovicePay);
    }

    /// <summary>
    /// 更新玩家信息
    /// </summary>
    public void UpdateUserInfo()
    {
        // The nickname label is written before SetMember, which also receives this label.
        mLbNickname.text = UserManager.NickName;
        // Example: GameID 123456 shows as "ID:123456".
        mLbGameID.text = string.Format("ID:{0}", UserManager.GameID);

        mLbGold.text = UserManager.UserGold.ToString();
        mLbTicket.text =  UserManager.ToTicketStr(UserManager.UserTicket);
        UserManager.SetPlayerIcon(mTexturePlayer, UserManager.FaceID);
        // The avatar frame is chosen from the VIP level.
        UserManager.SetIconFrame(mSprFrame, UserManager.VIP);

        UpdateUserLvInfo();

        UserManager.SetVIP(mLbVip, UserManager.VIP);
        UserManager.SetMember(mSprMember, mLbNickname, UserManager.MemberOrder);
    }

    /// <summary>
    /// 通知用户等级
    /// </summary>
    public void UpdateUserLvInfo()
    {
        // Shows the level followed by 级 (level); level 12 gives "12级".
        mLbLv.text = string.Format("{0}级", UserManager.UserLv);
        // Without a PlayerVo the experience bar is drawn full.
        if (UserManager.PlayerVo == null)
        {
            mSprExp.fillAmount = 1;
        }
        else
        {
            // The cast to float comes before the division, so integer division does not truncate.
            // UserExp 300 with ExpLevel 1000 gives a fillAmount of 0.3.
            mSprExp.fillAmount = (float)UserManager.UserExp * 1f / UserManager.PlayerVo.ExpLevel;
        }
    }

    /// <summary>
    /// 设置返回键
    /// </summary>
    public void SetBackShow(bool is_show)
    {
        // In the back view the back button replaces the VIP and hero-treasure buttons. Otherwise
        // the reverse holds.
        mBtnBack.SetActive(is_show);
        mBtnVIP.SetActive(!is_show);
        // The hero-treasure button appears only outside the back view and at player level 2 or
        // above. Its click handler separately requires VIP 2 or above.
        mBtnHeroTreasure.SetActive(!is_show && UserManager.UserLv >= 2);
        // Must run after the mBtnVIP toggle, because RefershPayInfo reads mBtnVIP.activeSelf to
        // decide the month-card button.
        RefershPayInfo();
        if (is_show)
        {
            // Over 0.2 s the user info moves from x 170 to 270, the top-right buttons rise to y
            // 700, and the bottom bar drops to y -200.
            TweenPosition.Begin(mObjUserInfo, 0.2f, new Vector3(270, -78));
            TweenPosition.Begin(mBtnsTopRight, 0.2f, new Vector3(mBtnsTopRight.transform.localPosition.x, 700));
            TweenPosition.Begin(mBtnsDown, 0.2f, new Vector3(0, -200));
            // Collapses the open menu on screen, then sets mIsShowMenu back to true, since
            // SetShowMenu(false) cleared it. The else branch reads that flag to reopen the menu on
            // return.
            if (mIsShowMenu)
            {
                SetShowMenu(false);
                mIsShowMenu = true;
            }
        }
        else
        {
            TweenPosition.Begin(mObjUserInfo, 0.2f, new Vector3(170, -78));
            // Restores the main-layout positions. The top-right group keeps its current x and only
            // its y is tweened.
            TweenPosition.Begin(mBtnsTopRight, 0.2f, new Vector3(mBtnsTopRight.transform.localPosition.x, 0));
            TweenPosition.Begin(mBtnsDown, 0.2f, Vector3.zero);

            if (mIsShowMenu)
            {
                SetShowMenu(true);
            }
        }
    }

    /// <summary>
    /// 设置界面显示模式
    /// </summary>
    public void SetMode(Enum_Mode type)
    {
        // Hides all three containers first, so only the one that matches the mode ends up active.
        this.mCurMode = type;
        Debug.Log("显示游戏模式:" + type);
        mModelList.SetActive(false);
        mGridGame.gameObject.SetActive(false);
        mScrollRoom.gameObject.SetActive(false);
        switch (type)
        {
            // Main shows the mode list and leaves the back view. DaoJu shows the room scroll and
            // Other shows the game grid, and both enter the back view.
            case Enum_Mode.Main:
                mModelList.SetActive(true);
                SetBackShow(false);
                break;
            case Enum_Mode.DaoJu:
                mScrollRoom.gameObject.SetActive(true);
                SetBackShow(true);
                break;
            case Enum_Mode.Other:
                mGridGame.gameObject.SetActive(true);
                SetBackShow(true);
                break;
        }
    }

    /// <summary>
    /// 刷新坐标，谨慎使用，重排坐标会导致特效错乱
    /// </summary>
    void RefershPos()
    {
        // Called from OnEnter and after each server list reply. It re-lays out both the bottom
        // buttons and the game grid.
        mGridBtnDown.Reposition();
        mGridGame.Reposition();
    }

    void RefershPayInfo()
    {
        // The month-card button needs the VIP button to be visible, which means outside the back
        // view, and needs ShopManager.GetPayItem(7) to return an item. The btn_zcmk click checks
        // the same lookup.
        mBtnMonthCard.SetActive(mBtnVIP.activeSelf == true && ShopManager.GetPayItem(7) != null);

    }

    void CheckSignState()
    {
        // The sign-in badge follows SignManager.IsSign. The free-gold badge is then recomputed,
        // because sign-in state feeds into it.
        mObjTipQianDao.SetActive(SignManager.IsSign);
        CheckFreeGoldState();
    }
    void CheckRenWuState()
    {
        // is_new is always true, so exactly one task button is active. The novice button shows
        // when mIsShowNovice is true, the regular one otherwise.
        bool is_new = true;
        mObjTipRenWu.SetActive(MissionManager.mIsTip);
        mObjTipRenWuNew.SetActive(MissionManager.mIsNoviceTip);
        mBtnRenWu.SetActive(!MissionManager.mIsShowNovice);
        mBtnRenWuNew.SetActive(MissionManager.mIsShowNovice == is_new);

        // Task tips feed the free-gold badge, so it is recomputed here as well.
        CheckFreeGoldState();
    }
    void CheckFreeGoldState()
    {
        // && binds tighter than ||, so the badge shows when sign-in is available, in novice mode
        // with a novice tip, or in regular mode with a regular tip. Example: IsSign false,
        // mIsShowNovice true, mIsNoviceTip false, mIsTip true gives a hidden badge, because the
        // regular tip counts only outside novice mode.
        if (SignManager.IsSign ||
            MissionManager.mIsShowNovice && MissionManager.mIsNoviceTip || (MissionManager.mIsShowNovice == false && MissionManager.mIsTip))
        {
            mObjTipFreeGold.SetActive(true);
        }
        else
        {
            mObjTipFreeGold.SetActive(false);
        }
    }
    void RefershActicity()
    {
        // The activity badge follows OtherManager.IsShowTipActivity.
        mObjTipActivity.SetActive(OtherManager.IsShowTipActivity);
    }
    void RefershYYCTip()
    {
        // The tip's visibility follows OtherManager.IsShowTipYYC, and its icon is picked at
        // random.
        mYYCTip.SetActive(OtherManager.IsShowTipYYC);
        // Random.Range with int arguments excludes the upper bound, so the results are 0 to 3. A 3
        // keeps whatever sprite name is already set.
        switch (UnityEngine.Random.Range(0, 4))
        {
            case 0:
                mSprYYCIcon.spriteName = "item_happy"; break;
            case 1:
                mSprYYCIcon.spriteName = "item_normal"; break;
            case 2:
                mSprYYCIcon.spriteName = "item_treasurebox"; break;
            case 3:
                break;
        }
        // Resizes the widget to the native size of the sprite now in use.
        mSprYYCIcon.MakePixelPerfect();
    }

    /// <summary>
    /// 展开菜单
    /// </summary>
    public void SetShowMenu(bool is_show)
    {
        // Expanding hides the exchange, free-gold and TG-match buttons and leaves the arrow
        // unflipped. Collapsing shows them again and flips the arrow vertically.
        mIsShowMenu = is_show;
        if (mIsShowMenu)
        {
            mBtnDuiHuan.SetActive(false);
            mBtnFreeGold.SetActive(false);
            // The free-gold info panel is closed in both branches.
            SetShowFreeGold(false);
            mBtnTGMatch.SetActive(false);
            mSprMenuArrow.flip = UIBasicSprite.Flip.Nothing;

            // Scales the list to full size over 0.2 s along UI.ShowAnimCurve.
            TweenScale.Begin(mObjMenuList, 0.2f, Vector3.one).animationCurve = UI.ShowAnimCurve;
        }
        else
        {
            mBtnDuiHuan.SetActive(true);
            mBtnFreeGold.SetActive(true);
            SetShowFreeGold(false);
            mBtnTGMatch.SetActive(true);
            mSprMenuArrow.flip = UIBasicSprite.Flip.Vertically;

            // Collapsing scales the list to (0.5, 0). Zero height hides it while the object stays
            // active, which is why OnNodeAsset activates menu_list.
            TweenScale.Begin(mObjMenuList, 0.2f, new Vector3(0.5f, 0));
        }
    }

    public void SetShowFreeGold(bool is_show)
    {
        // Toggled by btn_freegold and closed whenever SetShowMenu runs.
        mObjFreeGoldInfo.SetActive(is_show);
    }

    public override void OnEnter()
    {
        // Places the top-right group by screen aspect. ViewAdaptAspect 1.2 gives y = -400 × 0.2 =
        // -80, and an aspect of 1 gives y 0.
        mBtnsTopRight.transform.localPosition = new Vector3(0, -400 * (Resolution.ViewAdaptAspect - 1));
        mScrollRoom.ResetPosition();
        // Starts the main background music named in FishConfig.
        AudioManager.PlayMusic(GameEnum.All, SingleTon<FishConfig>.Instance.AudioConf.MainBgm, 1f);
        // Every entry starts with the menu collapsed.
        SetShowMenu(false);
        RefershPos();

        // The string-table text holds literal backslash-n pairs. Replacing them gives real line
        // breaks in the label.
        mLbExTip.text = StringTable.GetString("Tip_177").Replace("\\n", "\n");
    }
    public override void OnExit()
    {
        // Removes the four commands and thirteen events that OnNodeLoad registers. A new
        // subscription there needs a matching removal here.
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_PROPERTY_EFFECT, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_LIST_SERVER, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_MONTH_CARD, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_REBATE, OnNetHandle);

        EventManager.UnRegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_SCUpdate, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_NovicePayRefersh, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_Sign, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_Share, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.UserLvInfoChange, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Mission_StateRefersh, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_MailRefersh, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_TGMatchAward, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_ActivityRefersh, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_NoviceTaskRefersh, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_PayUpdate, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_HZBTipRefersh, OnEventHandle);
    }

    void GoBack()
    {
        // Opens the exit-check screen in Login mode when none is open, otherwise closes it. A
        // second back press therefore dismisses the prompt.
        if (UI.GetUI<UI_exitcheck>() == null)
        {
            UI.EnterUI<UI_exitcheck>(GameEnum.All).InitData(UI_exitcheck.FunType.Login);
        }
        else
        {
            UI.ExitUI<UI_exitcheck>();
        }
    }

    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GR_PROPERTY_EFFECT:
                {
                    // Refreshes the whole profile when a property effect arrives.
                    UpdateUserInfo();
                    break;
                }
            // Server list reply: each game item rechecks its visibility, the grids are re-laid
            // out, and the room slots are rebuilt. The rebuild clears is_refer_server once all
            // four slots have servers.
            case NetCmdType.SUB_GP_LIST_SERVER:
                {
                    foreach (var item in mItemList)
                    {
                        item.CheckShow();
                    }
                    RefershPos();
                    RefershFish3DInfo();
                    break;
                }
            // Reply to the btn_zcmk request. It hides the loading indicator shown there and opens
            // the month-card screen with the result.
            case NetCmdType.SUB_GP_QUERY_MONTH_CARD:
                {
                    var ret = pack.ToObj<CMD_GP_MonthCardRet>();
                    Tools.HideLoad();
                    UI.EnterUI<UI_zcmk>(GameEnum.All).InitData(ret);
                    break;
                }
            case NetCmdType.SUB_GP_QUERY_REBATE:
                {
                    // The rebate button follows OtherManager.IsShowCZFL, which OnNodeLoad clears
                    // before the first query.
                    mBtnHBZB.SetActive(OtherManager.IsShowCZFL);
                    break;
                }
        }
    }

    //消息体
    void OnEventHandle(GameEvent event_type, object obj)
    {
        // Maps each registered game event to its refresh. Hall_Share is registered but has no
        // action.
        switch (event_type)
        {
            case GameEvent.Hall_UserInfoChange:
                {
                    UpdateUserInfo();
                    break;
                }
            case GameEvent.Hall_SCUpdate:
                {
                    RefershShouChong();
                    break;
                }
            case GameEvent.Hall_NovicePayRefersh:
                {
                    RefershNovicePay();
                    break;
                }
            case GameEvent.Hall_Sign:
                {
                    CheckSignState();
                    break;
                }
            case GameEvent.Hall_Share:
                {
                    break;
                }
            case GameEvent.UserLvInfoChange:
                {
                    UpdateUserLvInfo();
                    break;
                }
            // Both task events share CheckRenWuState, which also updates the free-gold badge.
            case GameEvent.Hall_NoviceTaskRefersh:
            case GameEvent.Mission_StateRefersh:
                {
                    CheckRenWuState();
                    break;
                }
            case GameEvent.Hall_MailRefersh:
                {
                    // The mail badge follows MailManager.IsTip.
                    mObjTipMail.SetActive(MailManager.IsTip);
                    break;
                }
            case GameEvent.Hall_TGMatchAward:
                {
                    // The TG-match badge follows TGMatchManager.IsTipTGMAward.
                    mObjTipTGMatch.SetActive(TGMatchManager.IsTipTGMAward);
                    break;
                }
            case GameEvent.Hall_ActivityRefersh:
                {
                    RefershActicity();
                    break;
                }
            case GameEvent.Hall_PayUpdate:
                {
                    RefershPayInfo();
                    break;
                }
            case GameEvent.Hall_HZBTipRefersh:
                {
                    // The HBZB tip follows HBZBManager.mIsShowTip.
                    mTipHBZB.SetActive(HBZBManager.mIsShowTip);
                    break;
                }
        }
    }
    public override void OnNodeLoad()
    {
        // When the layout is not the 720 layout, the whole layer is scaled up 1.5 times.
        if(!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        // Each registration here is paired with a removal in OnExit.
        NetEventManager.RegisterEvent(NetCmdType.SUB_GR_PROPERTY_EFFECT, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_LIST_SERVER, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_MONTH_CARD, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_REBATE, OnNetHandle);
        EventManager.RegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Hall_SCUpdate, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Hall_NovicePayRefersh, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Hall_Sign, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Hall_Share, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.UserLvInfoChange, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Mission_StateRefersh, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Hall_MailRefersh, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Hall_TGMatchAward, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Hall_ActivityRefersh, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Hall_NoviceTaskRefersh, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Hall_PayUpdate, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.Hall_HZBTipRefersh, OnEventHandle);

        // This machine id is reused by the daily task, mail and launcher queries below.
        string machine_id = GameUtils.GetMachineID();
        // Novice achievement tasks are queried only for players at level 8 or below.
        if (UserManager.UserLv <= 8)
        {
            //成就任务
            SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_NOVICE_TASK, new CMD_GP_QueryNoviceTask()
            {
                UserID = UserManager.UserID,
                szMachineID = GameUtils.GetMachineID(),
                LogonCode = UserManager.LogonCode,
            });
        }
        //每日任务
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_TASK, new CMD_GP_QueryTask()
        {
            UserID = UserManager.UserID,
            szMachineID = machine_id,
            LogonCode = UserManager.LogonCode,
        });
        // Mail query, whose result updates the mail badge through Hall_MailRefersh.
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_MAIL, new CMD_GP_QueryMail()
        {
            UserID = UserManager.UserID,
            szMachineID = machine_id,
            LogonCode = UserManager.LogonCode,
        });
        // Launcher query, sent with the same credentials as the other requests.
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_LAUNCHER, new CMD_GP_LauncherReq()
        {
            UserID = UserManager.UserID,
            szMachineID = machine_id,
            LogonCode = UserManager.LogonCode,
        });

        // Requests TG-match invite information.
        TGMatchManager.SendInviteInfo();

        // Cleared before the rebate query, so the rebate button stays hidden until the reply sets
        // the flag and OnNetHandle applies it.
        OtherManager.IsShowCZFL = false;
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_REBATE, new CMD_GP_RebateReq() { UserID = UserManager.UserID, szMachineID = GameUtils.GetMachineID(), LogonCode = UserManager.LogonCode });
        {
            // Closes the NetClient connection when an instance exists.
            if (NetClient.instance != null)
            {
                NetClient.CloseConnect();
            }
            // The TCP client is detached from NetServices at once and held in inc. It is
            // disconnected one second later through TimeManager, and any exception from Disconnect
            // is discarded.
            INetClient inc = SingleTon<NetServices>.Instance.m_TCPClient;
            if (inc != null)
            {
                SingleTon<NetServices>.Instance.m_TCPClient = null;
                TimeManager.DelayExec(1.0f, () =>
                {
                    try
                    {
                        inc.Disconnect();
                    }
                    catch
                    {
                    }
                });
            }
        }
    }
    /// <summary>
    /// Dispatches on the clicked GameObject's name, so these names must match the scene nodes.
    /// Unmatched names do nothing.
    /// </summary>
    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {

            case "texture_player":
                {
                    // The avatar and btn_bag both open the bag on the cannon tab.
                    UI.EnterUI<UI_Bag>(GameEnum.All).InitData(BagType.Cannon);
                    break;
                }
            case "btn_back":
                {
                    if (mCurMode >= Enum_Mode.Main)
                    {
                        SetMode(Enum_Mode.Main);
                    }
                    else
                    {
                        Close();
                        GameSceneManager.BackToHall(GameEnum.None, null);
                    }
                    break;
                }
            case "btn_copy":
                {
                    // Copies the game id to the clipboard, then shows a 复制成功 (copied)
                    // confirmation.
                    SingleTon<SDKMgr>.Instance.copyTextToClipBoard(UserManager.GameID.ToString());
                    MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("复制成功", 1f);
                    break;
                }
            case "btn_plus":
            case "btn_shop":
                {
                    // btn_plus and btn_shop both open the shop.
                    UI.EnterUI<UI_shop_new>(GameEnum.All).InitData(false);
                    break;
                }
            case "btn_menu":
                {
                    // Toggles the menu from its current flag.
                    SetShowMenu(!mIsShowMenu);
                    break;
                }
            case "btn_xslb":
                {
                    MainEntrace.Instance.ShowNovicePay();
                    break;
                }
            case "btn_duihuan":
                {
                    UI.EnterUI<UI_Ex_Change>(GameEnum.All).InitData();
                    break;
                }
            case "btn_qiandao":
                {
                    // Sets MainEntrace.is_show_sign before reopening the sign-in screen.
                    MainEntrace.Instance.is_show_sign = true;
                    // Exiting first and then entering reopens the screen even if it is already
                    // open. Missions, rank, mail and VIP follow the same pattern.
                    UI.ExitUI<UI_Qiandao>();

                    UI.EnterUI<UI_Qiandao>(GameEnum.All);
                    break;
                }
            case "btn_renwu":
                {
                    UI.ExitUI<UI_Mission>();
                    UI.EnterUI<UI_Mission>(GameEnum.All);
                    break;
                }
            case "btn_renwu_new":
                {
                    UI.ExitUI<UI_Mission_new>();
                    UI.EnterUI<UI_Mission_new>(GameEnum.All);
                    break;
                }
            case "btn_kefu":
                {
                    UI.EnterUI<UI_Kefu>(GameEnum.All);
                    break;
                }
            case "btn_rank":
                {
                    UI.ExitUI<UI_Rank>();
                    UI.EnterUI<UI_Rank>(GameEnum.All);
                    break;
                }
            case "btn_bank":
                {
                    UI.EnterUI<UI_safebox_new>(GameEnum.All).InitData();
                    break;
                }
            case "btn_setting":
                {
                    UI.EnterUI<UI_setting_new>(GameEnum.All).InitData(false);
                    break;
                }
            case "btn_quickgo":
            case "btn_quickgo_2":
                {
                    // Quick start receives the current screen mode.
                    GameManager.QuickStart(mCurMode);
                    break;
                }
            case "btn_exit":
                {
                    GoBack();

                    break;
                }
            case "01_byxd":
                {
                    // 01_byxd switches this screen to room mode and 03_xyx to the game grid. The
                    // other numbered entries open their own screens.
                    SetMode(Enum_Mode.DaoJu);
                    break;
                }
            case "03_xyx":
                {
                    SetMode(Enum_Mode.Other);
                    break;
                }
            case "02_jjs":
                {
                    UI.EnterUI<UI_3D_Match>(GameEnum.All).InitData(0f);
                    break;
                }
            case "04_yyc":
                {
                    GameManager.EnterYYC();
                    break;
                }
            case "05_hdsd":
                {
                    // Opened under GameEnum.Fish_3D, unlike the other screens here, which use
                    // GameEnum.All.
                    UI.EnterUI<UI_Herobattle>(GameEnum.Fish_3D).InitData();
                    break;
                }
            case "btn_bag":
                {
                    UI.EnterUI<UI_Bag>(GameEnum.All).InitData(BagType.Cannon);
                    break;
                }
            case "btn_email":
                {
                    UI.ExitUI<UI_mail>();
                    UI.EnterUI<UI_mail>(GameEnum.All);
                    break;
                }
            case "btn_action":
                {
                    UI.EnterUI<UI_Activity>(GameEnum.All).InitData();
                    break;
                }
            case "btn_ticket_info":
                {
                    UI.EnterUI<UI_Ex_Phonefee>(GameEnum.All).InitData();
                    break;
                }
            case "btn_vip":
                {
                    UI.ExitUI<UI_VIPtequan>();
                    UI.EnterUI<UI_VIPtequan>(GameEnum.All).InitData();
                    break;
                }
            case "btn_tg_match":
                {
                    UI.EnterUI<UI_TGmatch>(GameEnum.All).InitData();
                    break;
                }
            case "btn_yxdb":
                {
                    // Requires VIP 2 or above; otherwise the Tip_151 hint is shown.
                    if (UserManager.VIP >= 2)
                    {
                        UI.EnterUI<UI_herotreasure>(GameEnum.All).InitData();
                    }
                    else
                    {
                        Tools.MessageHint(StringTable.GetString("Tip_151"));
                    }

                    break;
                }
            case "btn_zcmk":
                {
                    // The month-card request is sent only when pay item 7 exists. It shows 拉取中
                    // (fetching) for up to 6 s, and the reply in OnNetHandle hides it.
                    var pocket = ShopManager.GetPayItem(7);
                    if (pocket != null)
                    {
                        Tools.ShowLoad("拉取中", 6f);
                        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_MONTH_CARD, new CMD_GP_MonthCardReq
                        {
                            UserID = UserManager.UserID,
                            szMachineID = GameUtils.GetMachineID(),
                            LogonCode = UserManager.LogonCode,
                        });
                    }
                    break;
                }
            case "btn_hbzb":
                {
                    Tools.ShowLoad("拉取中", 6f);
                    // Sends the rebate query again; the reply updates the rebate button in
                    // OnNetHandle.
                    SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_REBATE, new CMD_GP_RebateReq() { UserID = UserManager.UserID, szMachineID = GameUtils.GetMachineID(), LogonCode = UserManager.LogonCode });
                    break;
                }
            case "btn_freegold":
                {
                    // Toggles the free-gold info panel from its current visibility.
                    SetShowFreeGold(!mObjFreeGoldInfo.activeSelf);
                    break;
                }
            case "btn_giftexchange":
                {
                    UI.EnterUI<UI_Exchangegift>(GameEnum.All);
                    break;
                }
        }
    }
    /// <summary>
    /// Stores each named node into its field as the layer loads. Some badges are hidden at bind
    /// time until a refresh sets them, and unmatched names are ignored.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {

            case "btn_back":
                {
                    mBtnBack = tf.gameObject;
                    break;
                }
            case "top_btns":
                {
                    mBtnsTopRight = tf.gameObject;
                    break;
                }
            case "down_btns":
                {
                    mBtnsDown = tf.gameObject;
                    break;
                }
            case "userinfo":
                {
                    mObjUserInfo = tf.gameObject;
                    break;
                }
            case "texture_player":
                {
                    mTexturePlayer = tf.GetComponent<UITexture>();
                    break;
                }
            case "spr_frame":
                {
                    mSprFrame = tf.GetComponent<UISprite>();
                    break;
                }
            case "lb_nick":
                {
                    mLbNickname = tf.GetComponent<UILabel>();
                    break;
                }
            case "lb_id":
                {
                    mLbGameID = tf.GetComponent<UILabel>();
                    break;
                }
            case "lb_vip":
                {
                    mLbVip = tf.GetComponent<UILabel>();
                    break;
                }
            case "spr_member":
                {
                    mSprMember = tf.GetComponent<UISprite>();
                    break;
                }
            case "lb_lv":
                {
                    mLbLv = tf.GetComponent<UILabel>();
                    break;
                }
            case "spr_exp":
                {
                    mSprExp = tf.GetComponent<UISprite>();
                    break;
                }
            case "lb_gold":
                {
                    mLbGold = tf.GetComponent<UILabel>();
                    break;
                }
            case "lb_ticket":
                {
                    this.mLbTicket = tf.GetComponent<UILabel>();
                    break;
                }
            case "lb_ex_tip":
                {
                    mLbExTip = tf.GetComponent<UILabel>();
                    break;
                }
            case "spr_menu_arrow":
                {
                    mSprMenuArrow = tf.GetComponent<UISprite>();
                    break;
                }
            case "menu_list":
                {
                    mObjMenuList = tf.gameObject;
                    // Activated here so that SetShowMenu's scale tween alone decides whether the
                    // list can be seen.
                    mObjMenuList.SetActive(true);
                    break;
                }
            case "lb_novicegift_time":
                {
                    mLbNoviceDownTime = tf.GetComponent<UILabel>();
                    break;
                }
            case "btn_xslb":
                {
                    mBtnNovicePay = tf.gameObject;
                    break;
                }
            case "btn_freegold":
                {
                    mBtnFreeGold = tf.gameObject;
                    break;
                }
            case "spr_tip_freegold":
                {
                    mObjTipFreeGold = tf.gameObject;
                    // Badges bound here start hidden until the matching refresh or event turns
                    // them on.
                    mObjTipFreeGold.SetActive(false);
                    break;
                }
            case "freegold_info":
                {
                    mObjFreeGoldInfo = tf.gameObject;
                    mObjFreeGoldInfo.SetActive(false);
                    break;
                }
            case "btn_qiandao":
                {
                    mBtnQianDao = tf.gameObject;
                    break;
                }
            case "spr_tip_renwu":
                {
                    mObjTipRenWu = tf.gameObject;
                    mObjTipRenWu.SetActive(false);
                    break;
                }
            case "btn_renwu_new":
                {
                    mBtnRenWuNew = tf.gameObject;
                    break;
                }
            case "spr_tip_renwu_new":
                {
                    mObjTipRenWuNew = tf.gameObject;
                    mObjTipRenWuNew.SetActive(false);
                    break;
                }
            case "spr_tip_match":
                {
                    mObjTipTGMatch = tf.gameObject;
                    mObjTipTGMatch.SetActive(false);
                    break;
                }
            case "spr_tip_action":
                {
                    mObjTipActivity = tf.gameObject;
                    break;
                }
            case "btn_renwu":
                {
                    mBtnRenWu = tf.gameObject;
                    break;
                }
            case "btn_duihuan":
                {
                    mBtnDuiHuan = tf.gameObject;
                    break;
                }
            case "spr_tip_qiandao":
                {
                    mObjTipQianDao = tf.gameObject;
                    mObjTipQianDao.SetActive(false);
                    break;
                }
            case "mode_list":
                {
                    mModelList = tf.gameObject;
                    break;
                }
            case "mode_choosegame":
                {
                    mGridGame = tf.GetComponent<UIGrid>();
                    break;
                }
            case "down_btn_grid":
                {
                    mGridBtnDown = tf.GetComponent<UIGrid>();
                    break;
                }
            case "btn_rank":
                {
                    mBtnRank = tf.gameObject;
                    break;
                }
            case "spr_tip_mail":
                {
                    mObjTipMail = tf.gameObject;
                    mObjTipMail.SetActive(false);
                    break;
                }
            case "scrollview_room":
                {
                    mScrollRoom = tf.GetComponent<UIScrollView>();
                    break;
                }
            case "btn_vip":
                {
                    mBtnVIP = tf.gameObject;
                    break;
                }
            case "btn_yxdb":
                {
                    mBtnHeroTreasure = tf.gameObject;
                    break;
                }
            case "btn_zcmk":
                {
                    mBtnMonthCard = tf.gameObject;
                    break;
                }
            case "btn_tg_match":
                {
                    mBtnTGMatch = tf.gameObject;
                    break;
                }
            case "yyc_tip":
                {
                    mYYCTip = tf.gameObject;
                    break;
                }
            case "spr_yyc_icon":
                {
                    mSprYYCIcon = tf.GetComponent<UISprite>();
                    break;
                }
            case "Icon_XFBW":
                {
                    // The four Icon_* nodes fill room slots 0 to 3 in this fixed order.
                    // RefershFish3DInfo pairs slot i with the i-th server and config entry.
                    item_daoju[0] = this.BindItem<Item_Mainmenu_Fish3D>(tf.gameObject);
                    break;
                }
            case "Icon_HDXG":
                {
                    item_daoju[1] = this.BindItem<Item_Mainmenu_Fish3D>(tf.gameObject);
                    break;
                }
            case "Icon_BHLY":
                {
                    item_daoju[2] = this.BindItem<Item_Mainmenu_Fish3D>(tf.gameObject);
                    break;
                }
            case "Icon_SJLG":
                {
                    item_daoju[3] = this.BindItem<Item_Mainmenu_Fish3D>(tf.gameObject);
                    break;
                }
            case "btn_sh":
                {
                    // Each game entry is bound, initialized with its game type and its own fixed
                    // number, then added to mItemList for CheckShow.
                    Item_Mainmenu_Game item = this.BindItem<Item_Mainmenu_Game>(tf.gameObject);
                    item.InitData(this, GameEnum.SH, 124);
                    mItemList.Add(item);
                    break;
                }
            case "btn_jsys":
                {
                    Item_Mainmenu_Game item = this.BindItem<Item_Mainmenu_Game>(tf.gameObject);
                    item.InitData(this, GameEnum.FQZS, 601);
                    mItemList.Add(item);
                    break;
                }
            case "btn_wzq":
                {
                    Item_Mainmenu_Game item = this.BindItem<Item_Mainmenu_Game>(tf.gameObject);
                    item.InitData(this, GameEnum.WZQ, 402);
                    mItemList.Add(item);
                    break;
                }
            case "btn_bdht":
                {
                    Item_Mainmenu_Game item = this.BindItem<Item_Mainmenu_Game>(tf.gameObject);
                    item.InitData(this, GameEnum.BDHT, 5010);
                    mItemList.Add(item);
                    break;
                }
            case "btn_hbzb":
                {
                    mBtnHBZB = tf.gameObject;
                    // Hidden until a rebate reply reports that it should show.
                    mBtnHBZB.SetActive(false);
                    break;
                }
            case "spr_tip_hbzb":
                {
                    mTipHBZB = tf.gameObject;
                    // Takes the current HBZBManager flag at bind time. Later changes arrive
                    // through Hall_HZBTipRefersh.
                    mTipHBZB.SetActive(HBZBManager.mIsShowTip);
                    break;
                }
        }
    }

}
