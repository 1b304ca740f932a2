/*
 * Drives the fishing battle screen. OnNodeLoad sets up FishGameManager and subscribes to join and
 * level-award messages; Update ticks FishGameManager every frame; OnExit unsubscribes and tears
 * down. A join message is mapped from the server chair to a client seat. ShowSeatInfo then fills
 * that seat's panel, and GetSeat creates the seat widgets on first use and caches them in mSeats.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 捕鱼战斗界面：血量提示、快捷背包、图鉴、退出，以及每个座位的玩家信息（SelfSeatUIRef，
/// 玩家入座时挂到座位上，5 秒后收起）；自己座位上的炮台等级下拉（LcrLvListPanel）。
/// 房间的入座、等级奖励消息在这里开界面。
/// </summary>
public class UI_3D_Battle : UILayer
{
    public const string SeatUIPath = "Prefabs/UI/SelfSeatUI";

    public GameObject mObjHPTip;
    public UILabel mLbHPTip;

    /// <summary>
    /// Seat widgets keyed by client seat; an entry may hold a destroyed object, which GetSeat
    /// rebuilds.
    /// </summary>
    private Dictionary<byte, SelfSeatUIRef> mSeats = new Dictionary<byte, SelfSeatUIRef>();
    /// <summary>
    /// One drop-down for the whole window, set up only from the local seat's widgets.
    /// </summary>
    private LcrLvListPanel mLvList = new LcrLvListPanel();

    /// <summary>
    /// tip 为 null 时保留原来的文字
    /// </summary>
    public void SetShowHPTip(bool is_show, string tip)
    {
        mObjHPTip.SetActive(is_show);
        if (tip != null)
        {
            mLbHPTip.text = tip;
        }
    }

    /// <summary>
    /// A player sat down: the seat's info panel shows them (toward the screen's middle: seats 0
    /// and 3 on the left show it on their right); a VIP joining the table gets the banner.
    /// </summary>
    public void ShowSeatInfo(byte client_seat)
    {
        TablePlayerInfo player = SceneLogic.Instance.FModel.GetTabPlayerByCSeat(client_seat);
        // A seat whose player or player info is not known yet is left untouched.
        if (player == null || player.mPlayerInfo == null)
        {
            return;
        }
        SelfSeatUIRef seat = GetSeat(client_seat);
        bool on_right = client_seat == 0 || client_seat == 3;
        (on_right ? seat.left_user_info : seat.right_user_info).panelObj.SetActive(false);
        UsrinfoUIRef info = on_right ? seat.right_user_info : seat.left_user_info;
        info.panelObj.SetActive(true);
        info.Init(client_seat, player);
        // The banner is only for other players whose Vip is above zero.
        if (player.UserID != UserManager.UserID && player.mPlayerInfo.Vip > 0)
        {
            UI.EnterUI<UI_VIPEnter>(GameEnum.Fish_3D).InitData(player.mPlayerInfo);
        }
    }

    /// <summary>
    /// The seat's widgets, put on the seat's cannon when first needed; only the local seat keeps
    /// the cannon-level drop-down.
    /// </summary>
    private SelfSeatUIRef GetSeat(byte client_seat)
    {
        SelfSeatUIRef seat;
        // Unity's null check catches a widget destroyed along with its parent, which is then
        // rebuilt below.
        if (mSeats.TryGetValue(client_seat, out seat) && seat != null)
        {
            return seat;
        }
        // The seat's player and launcher must already exist; ShowSeatInfo reaches here only after
        // finding the table player.
        Transform parent = SceneLogic.Instance.PlayerMgr.GetPlayer(client_seat).Launcher.SeatTransform;
        GameObject obj = GameObject.Instantiate(ResManager.LoadAsset<GameObject>(GameEnum.Fish_3D, SeatUIPath), parent);
        seat = obj.GetComponent<SelfSeatUIRef>();
        seat.left_user_info = BindUserInfo(obj.transform.Find("left_user_info"));
        seat.right_user_info = BindUserInfo(obj.transform.Find("right_user_info"));
        seat.mBtnShowLvList = obj.transform.Find("btn_lv_list").gameObject;
        seat.mTfLvList = obj.transform.Find("lv_list");
        seat.mItemLv = seat.mTfLvList.Find("item_lv").gameObject;
        // Only the local seat keeps the drop-down and its button; other seats hide both.
        if (client_seat == SceneLogic.Instance.PlayerMgr.MyClientSeat)
        {
            mLvList.Init(seat.mTfLvList.gameObject, seat.mItemLv, lv =>
            {
                // Asks the server for the chosen level on the launcher currently in use; lv is
                // narrowed to byte.
                SingleTon<FishNetAPI>.Instance.ChangeLauncher(SceneLogic.Instance.PlayerMgr.MySelf.Launcher.Vo.LrCfgID, (byte)lv);
            });
            UIEventListener.Get(seat.mBtnShowLvList).onClick = OnClickLvList;
        }
        else
        {
            seat.mBtnShowLvList.SetActive(false);
            seat.mTfLvList.gameObject.SetActive(false);
        }
        mSeats[client_seat] = seat;
        return seat;
    }

    private static UsrinfoUIRef BindUserInfo(Transform tf)
    {
        return new UsrinfoUIRef()
        {
            panelObj = tf.gameObject,
            mTexturePlayer = tf.Find("texture_player").GetComponent<UITexture>(),
            mSprFrame = tf.Find("spr_frame").GetComponent<UISprite>(),
            mSprMember = tf.Find("spr_member").GetComponent<UISprite>(),
            mSprExp = tf.Find("spr_exp").GetComponent<UISprite>(),
            mLbLv = tf.Find("lb_lv").GetComponent<UILabel>(),
            mLbNick = tf.Find("lb_nick").GetComponent<UILabel>(),
            mLbTitle = tf.Find("lb_title").GetComponent<UILabel>(),
            mLbVIP = tf.Find("lb_vip").GetComponent<UILabel>(),
        };
    }

    private void OnClickLvList(GameObject obj)
    {
        // The button toggles, so a second click closes an open list.
        if (mLvList.isActive)
        {
            mLvList.Hide();
            return;
        }
        LauncherVo vo = SceneLogic.Instance.PlayerMgr.MySelf.Launcher.Vo;
        // Without launcher data the list stays closed.
        if (vo != null)
        {
            mLvList.Show(vo.LrCfgID, vo.Level);
        }
    }

    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_S_PLAYER_JOININ:
                // ChairID is the server's chair, while the seats here are keyed by client seat.
                ShowSeatInfo(SceneLogic.ToClientSeat((byte)pack.ToObj<SC_GR_PlayerJoin>().ChairID));
                break;
            case NetCmdType.SUB_S_NOTIFY_LEVEL_AWARD:
                {
                    SC_GR_NotifyLevelAward cmd = pack.ToObj<SC_GR_NotifyLevelAward>();
                    UI.EnterUI<UI_LevelUp>(GameEnum.Fish_3D).InitData(cmd.UserLevel, cmd.Award);
                }
                break;
        }
    }

    void Update()
    {
        // Ticks the game with the frame's delta time while this window is enabled.
        FishGameManager.Update(Time.deltaTime);
    }

    public override void OnNodeLoad()
    {
        FishGameManager.InitData();
        FishGameManager.BattleUI = transform;
        NetEventManager.RegisterEvent(NetCmdType.SUB_S_PLAYER_JOININ, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_S_NOTIFY_LEVEL_AWARD, OnNetHandle);
    }

    public override void OnExit()
    {
        // Mirrors OnNodeLoad's registrations so no message reaches a closed window.
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_S_PLAYER_JOININ, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_S_NOTIFY_LEVEL_AWARD, OnNetHandle);
        UI_3D_Bag.Clear();
        // The widgets are parented to the cannons, not to this window, so closing the window would
        // leave them behind.
        foreach (SelfSeatUIRef seat in mSeats.Values)
        {
            if (seat != null)
            {
                Destroy(seat.gameObject);
            }
        }
    }

    /// <summary>
    /// btn_exit: in a hero room the leave / change-table prompt (UI_herobattle_exit); elsewhere a
    /// player with no gold left at the table gets the out-of-money choices (UI_ExitGame_NoItem),
    /// anybody else goes back to the lobby.
    /// </summary>
    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_bag":
                UI_3D_Bag.SetShow(!UI_3D_Bag.IsShow, true);
                break;
            case "btn_tujian":
                UI.EnterUI<UI_TuJian>(GameEnum.Fish_3D).InitData(SceneLogic.Instance.GetRoomCfgID(), 0);
                break;
            case "btn_hero_rank":
                HeroBossManager.OpenRank();
                break;
            case "btn_hero_task":
                HeroBossManager.OpenTask();
                break;
            case "btn_hero_help":
                UI.EnterUI<UI_HeroHelp>(GameEnum.Fish_3D);
                break;
            case "btn_help":
                UI.EnterUI<UI_Help>(GameEnum.Fish_3D);
                break;
            case "btn_exit":
                if (HeroBossManager.IsHeroRoom)
                {
                    UI.EnterUI<UI_herobattle_exit>(GameEnum.Fish_3D);
                }
                else if (SceneLogic.Instance.FModel.GetScoreBySeat(RoleInfoModel.Self.ChairSeat) <= 0)
                {
                    UI.EnterUI<UI_ExitGame_NoItem>(GameEnum.Fish_3D).InitData();
                }
                else
                {
                    SceneLogic.Instance.BackToHall();
                }
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "hp_tip":
                mObjHPTip = tf.gameObject;
                break;
            case "lb_hp_tip":
                mLbHPTip = tf.GetComponent<UILabel>();
                break;
            // The hero room's leaderboard, tasks and help.
            case "hero_btns":
                tf.gameObject.SetActive(HeroBossManager.IsHeroRoom);
                break;
        }
    }
}
