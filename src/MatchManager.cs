using System.Collections;

/// <summary>
/// The arena matches (solo and head-to-head): signing up on the match room, entering the match,
/// and the match the room runs (tiers, clock, result). The HUDs tick mMatchTime and mWaitTime.
/// </summary>
public static class MatchManager
{
    /// <summary>
    /// Server-list entries of the match rooms: kind 5001, sort 131 solo and 141 head-to-head.
    /// </summary>
    public const int MatchKindID = 5001;

    public static bool mIsMatch;

    /// <summary>
    /// The match signed up for.
    /// </summary>
    public static tagMatchInfo msg_info;

    /// <summary>
    /// Entry cost of the match, seconds left in it, and whether its clock runs.
    /// </summary>
    public static long mCost;
    public static int mMatchTime;
    public static bool mIsRun;

    /// <summary>
    /// Seconds the client waits for the match to start; the HUDs count it down.
    /// </summary>
    public static float mWaitTime;

    /// <summary>
    /// The solo match's prize tiers: reaching mPoint[i] points wins mAward[i].
    /// </summary>
    public static uint[] mPoint;
    public static long[] mAward;

    public static tagGameServer GetServerByType(EnumGameMode mode)
    {
        return HallHandle.GetServerBySortID(MatchKindID, mode == EnumGameMode.Mode_PK_Single ? 131 : 141);
    }

    public static void ConnectGame(tagGameServer server, VoidCall ok, VoidCall fail)
    {
        SingleTon<FishNetAPI>.Instance.Connect(server, () => ok(), () => fail());
    }

    /// <summary>
    /// Logs on to the match room for info's match; call runs once the room's users are in.
    /// </summary>
    public static void LoginGameServer(tagMatchInfo info, int kind_id, int frame_version, uint process_version, VoidCall call)
    {
        if (info != null)
        {
            msg_info = info;
            mCost = info.Cost;
        }
        SingleTon<FishNetAPI>.Instance.Login((ushort)kind_id, (uint)frame_version, process_version, call);
    }

    /// <summary>
    /// Solo match: sits down for the match and asks for the scene; the solo HUD opens with it.
    /// </summary>
    public static void EnterSingleMatch()
    {
        mIsMatch = true;
        RoleInfoModel.GameMode = EnumGameMode.Mode_PK_Single;
        Tools.ShowLoad("进入中...", 10);
        SendMatchSit();
        SingleTon<FishNetAPI>.Instance.GetGameOption();
    }

    /// <summary>
    /// Head-to-head match: signs up and waits for an opponent (UI_3D_Match shows the waiting).
    /// </summary>
    public static void MatchSit()
    {
        mIsMatch = true;
        RoleInfoModel.GameMode = EnumGameMode.Mode_PK_Double;
        SendMatchSit();
    }

    /// <summary>
    /// The sign-up request for msg_info's match.
    /// </summary>
    public static void SendMatchSit()
    {
        SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_USER_SITDOWN_MATCH, new CS_UserSitDown_Match()
        {
            Rule = msg_info.Rule,
        });
    }

    /// <summary>
    /// An opponent was found: loads the battle, showing the progress on loading, then asks for
    /// the scene; the head-to-head HUD opens with it.
    /// </summary>
    public static void EnterMulMatch(ILoading loading)
    {
        mIsMatch = true;
        RoleInfoModel.GameMode = EnumGameMode.Mode_PK_Double;
        MainEntrace.Instance.StartCoroutine(LoadMatch(loading));
    }

    static IEnumerator LoadMatch(ILoading loading)
    {
        loading.SetProgress(0.1f);
        yield return null;
        SingleTon<FishResManager>.Instance.LoadRes();
        loading.SetProgress(0.5f);
        yield return null;
        SceneLogic.Instance.EffectMgr.GoldEffect.LoadRes();
        loading.SetProgress(1f);
        yield return null;
        loading.Close();
        SingleTon<FishNetAPI>.Instance.GetGameOption();
    }

    /// <summary>
    /// Back into a solo match that runs on (after a lost connection).
    /// </summary>
    public static void ReEnterSingleMatch()
    {
        ReEnterMatch(EnumGameMode.Mode_PK_Single);
    }

    public static void ReEnterMulMatch()
    {
        ReEnterMatch(EnumGameMode.Mode_PK_Double);
    }

    static void ReEnterMatch(EnumGameMode mode)
    {
        tagGameServer server = GetServerByType(mode);
        if (server == null)
        {
            return;
        }
        Tools.ShowLoad("连接中...", 10);
        ConnectGame(server, () =>
        {
            LoginGameServer(msg_info, MatchKindID, MatchKindID, GameConfig.VersionCodeMatch, () =>
            {
                mIsMatch = true;
                RoleInfoModel.GameMode = mode;
                SingleTon<FishNetAPI>.Instance.GetGameOption();
            });
        }, () =>
        {
            Tools.HideLoad();
            Tools.MessageHint("网络错误，请重试！");
        });
    }

    /// <summary>
    /// No seat came in time (the timeout of UI_Herobattle_ch's sit-down).
    /// </summary>
    public static void EnterGameFail()
    {
        Tools.HideLoad();
        Tools.MessageHint("进入游戏失败，请重试");
    }

    /// <summary>
    /// Match packs of the battle connection.
    /// </summary>
    public static void Handle(NetCmdPack pack)
    {
        switch ((NetCmdType)pack.cmdTypeId)
        {
            case NetCmdType.SUB_S_MATCH_CONFIG:
                {
                    SC_GR_MatchConfig cmd = pack.ToObj<SC_GR_MatchConfig>();
                    mMatchTime = cmd.MatchTime;
                    mCost = cmd.Cost;
                    mPoint = cmd.Point;
                    mAward = new long[cmd.Award.Length];
                    for (int i = 0; i < mAward.Length; i++)
                    {
                        mAward[i] = cmd.Award[i];
                    }
                    mIsRun = false;
                }
                break;
            case NetCmdType.SUB_S_MATCH_START:
                mWaitTime = 0;
                mIsRun = true;
                break;
            case NetCmdType.SUB_S_MATCH_RESULT:
                {
                    SC_GR_MatchResult cmd = pack.ToObj<SC_GR_MatchResult>();
                    mIsRun = false;
                    mIsMatch = false;
                    if (cmd.Score > 0)
                    {
                        UI.EnterUI<UI_3D_MatchResultSingle>(GameEnum.Fish_3D).InitData(cmd);
                    }
                    else
                    {
                        UI.EnterUI<UI_3D_MatchResultLose>(GameEnum.Fish_3D).InitData(cmd);
                    }
                }
                break;
            case NetCmdType.SUB_S_MULMATCH_RESULT:
                mIsRun = false;
                mIsMatch = false;
                UI.EnterUI<UI_3D_MatchResultPK>(GameEnum.Fish_3D).InitData(pack.ToObj<SC_GR_MulMatchResult>());
                break;
        }
    }
}
