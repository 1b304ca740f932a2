using System;

/// <summary>
/// The hero rooms (warrior matches, kind 5003): logging on to one, the hero the player fights as
/// (HeroID, until DeadTime) and going into the battle.
/// </summary>
public static class HeroBossManager
{
    public static int HeroID;

    /// <summary>
    /// Unix seconds when the current hero's time ends.
    /// </summary>
    public static uint DeadTime;

    private static bool mIsOpenTask;

    /// <summary>
    /// True while the room connection is a hero room's.
    /// </summary>
    public static bool IsHeroRoom
    {
        get { return GameManager.PreServer != null && GameManager.PreServer.KindID == GameManager.HeroKindID; }
    }

    /// <summary>
    /// Connects and logs on to a hero room; done runs when the room's tables and users are in
    /// (RoleManager) and the player's hero is known.
    /// </summary>
    public static void LoginHeroBoss(tagGameServer server, Action done)
    {
        Tools.ShowLoad("连接中...", 10);
        FishNetAPI api = SingleTon<FishNetAPI>.Instance;
        api.Connect(server, () =>
        {
            api.Login(server.KindID, GameConfig.PlazaVersion, GameConfig.PlazaVersion, () => done());
        }, () =>
        {
            Tools.HideLoad();
            Tools.MessageHint("网络错误，请重试！");
        });
    }

    /// <summary>
    /// The player sits at a table: stops the sit-down timeout and asks for the scene; the battle
    /// screen opens with it (SceneLogic).
    /// </summary>
    public static void EnterHeroBoss()
    {
        TimeManager.RemoveDelayEvent(1001);
        Tools.ShowLoad("进入中...", 10);
        SingleTon<FishNetAPI>.Instance.GetGameOption();
    }

    /// <summary>
    /// The hero-boss leaderboard: the screen opens and fills itself with the room's reply.
    /// </summary>
    public static void OpenRank()
    {
        UI.EnterUI<UI_HeroRank>(GameEnum.Fish_3D);
        SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_HERO_FISH_RANK, new CMD_GR_HeroFishRankListReq());
    }

    /// <summary>
    /// The month's hero tasks: asked for here, the screen opens with the reply (later task packs
    /// only refresh it).
    /// </summary>
    public static void OpenTask()
    {
        mIsOpenTask = true;
        SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_HERO_FISH_TASK, new CMD_GR_HeroFishTaskListReq());
    }

    /// <summary>
    /// Hero packs of the battle connection.
    /// </summary>
    public static void Handle(NetCmdPack pack)
    {
        switch ((NetCmdType)pack.cmdTypeId)
        {
            case NetCmdType.SUB_GR_GAME_HERO:
                {
                    SC_ConfigGameHero cmd = pack.ToObj<SC_ConfigGameHero>();
                    HeroID = cmd.HeroID;
                    DeadTime = cmd.DeadTime;
                }
                break;
            case NetCmdType.SUB_GR_HERO_FISH_TASK:
                if (mIsOpenTask)
                {
                    mIsOpenTask = false;
                    UI.EnterUI<UI_Heromission>(GameEnum.Fish_3D).InitData(pack.ToObj<CMD_GR_HeroFishTaskListRet>());
                }
                break;
        }
    }
}
