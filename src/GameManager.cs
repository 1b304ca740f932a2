using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Entering the game rooms from the lobby: the fishing rooms, the hero rooms, the pufferfish game
/// (BDHT), the fish pond (YYC) and the gomoku room (WZQ). Each one takes its room from the plaza's
/// server list (HallHandle), connects to it, logs on as the lobby's user and (but gomoku) sits down.
/// </summary>
public static class GameManager
{
    /// <summary>
    /// Server-list kinds: the fishing rooms (listed in slot order), the hero rooms, the
    /// pufferfish game and the fish pond.
    /// </summary>
    public const int Fish3DKindID = 1;
    public const int HeroKindID = 5003;
    public const int BDHTKindID = 5010;
    public const int YYCKindID = 5005;
    public const int WZQKindID = 402;

    /// <summary>
    /// The last battle room entered; UI_Herobattle goes back into it when it is a hero room.
    /// </summary>
    public static tagGameServer PreServer;

    /// <summary>
    /// The quick-start button: the best fishing room the player can pay for, or the pufferfish
    /// game from the mini-game list.
    /// </summary>
    public static void QuickStart(UI_Mainmenu.Enum_Mode mode)
    {
        if (mode == UI_Mainmenu.Enum_Mode.Other)
        {
            EnterBDHTMax();
        }
        else
        {
            EnterFish3DMax(0);
        }
    }

    /// <summary>
    /// Enters the fishing room of TimeRoomVo ID room when the player has its entry gold, else the
    /// highest room the player can pay for. Room slot i of the lobby is server i of the list and
    /// row i of TimeRoomConf.
    /// </summary>
    public static void EnterFish3DMax(int room)
    {
        List<tagGameServer> list = HallHandle.GetServerList(Fish3DKindID, 0);
        List<TimeRoomVo> rooms = new List<TimeRoomVo>(SingleTon<FishConfig>.Instance.TimeRoomConf.Values);
        tagGameServer server = null;
        for (int i = 0; i < list.Count && i < rooms.Count; i++)
        {
            if (list[i] == null || UserManager.UserGold < rooms[i].MinGold)
            {
                continue;
            }
            server = list[i];
            if (rooms[i].ID == room)
            {
                break;
            }
        }
        if (server == null)
        {
            Tools.MessageHint(list.Count == 0 ? "房间暂未开放" : "金币不足");
            return;
        }
        EnterFish3D(server);
    }

    /// <summary>
    /// Connects to a fishing room, logs on, takes any free seat and asks for the scene; the
    /// battle screen opens when the room sends it (SceneLogic).
    /// </summary>
    public static void EnterFish3D(tagGameServer server)
    {
        PlayerPrefs.SetInt("pre_server_id_", server.ServerID);
        Tools.ShowLoad("连接中...", 10);
        FishNetAPI api = SingleTon<FishNetAPI>.Instance;
        api.Connect(server, () =>
        {
            api.Login(server.KindID, GameConfig.PlazaVersion, GameConfig.PlazaVersion, () =>
            {
                api.SitInTable(RoleManager.INVALID_ID, RoleManager.INVALID_ID, string.Empty);
                api.GetGameOption();
            });
        }, OnConnectFail);
    }

    /// <summary>
    /// Opens the hero hall on the highest hero room up to room (0 = the first) that the server
    /// list has, and goes into it. False when there is none.
    /// </summary>
    public static bool EnterHeroMax(int room)
    {
        for (int i = room; i >= 0; i--)
        {
            tagGameServer server = HallHandle.GetServerBySortID(HeroKindID, 101 + i);
            if (server != null)
            {
                PreServer = null;
                UI_Herobattle ui = UI.EnterUI<UI_Herobattle>(GameEnum.Fish_3D);
                ui.InitData();
                ui.EnterRoom(server);
                return true;
            }
        }
        Tools.MessageHint("房间暂未开放");
        return false;
    }

    /// <summary>
    /// Connects to the pufferfish game; after logon BDHTManager sits in the highest room the
    /// player can pay for.
    /// </summary>
    public static void EnterBDHTMax()
    {
        EnterBDHT(true);
    }

    /// <summary>
    /// Connects to the pufferfish game; after logon BDHTManager sits in the highest affordable
    /// room (sit_max) or opens the room list.
    /// </summary>
    public static void EnterBDHT(bool sit_max)
    {
        BDHTManager.mSitMax = sit_max;
        tagGameServer server = FindServer(BDHTKindID);
        if (server == null)
        {
            Tools.MessageHint("房间暂未开放");
            return;
        }
        Tools.ShowLoad("连接中...", 10);
        RoleManager.Clear();
        NetClient.Connect(server.ServerAddr, server.ServerPort, BDHTManager.OnPack, () =>
        {
            NetClient.Send(NetCmdType.SUB_GR_LOGON_USERID, CreateLogon(server.KindID, GameConfig.PlazaVersion, GameConfig.PlazaVersion));
        }, OnConnectFail);
    }

    /// <summary>
    /// Connects to the fish pond; YYCNetHandler sits down after logon and opens the pond when the
    /// room sends its scene.
    /// </summary>
    public static void EnterYYC()
    {
        tagGameServer server = FindServer(YYCKindID);
        if (server == null)
        {
            Tools.MessageHint("鱼乐场暂未开放");
            return;
        }
        Tools.ShowLoad("连接中...", 10);
        RoleManager.Clear();
        NetClient.Connect(server.ServerAddr, server.ServerPort, OnYYCPack, () =>
        {
            NetClient.Send(NetCmdType.SUB_GR_LOGON_USERID, CreateLogon(server.KindID, GameConfig.PlazaVersion, GameConfig.PlazaVersion));
        }, OnConnectFail);
    }

    /// <summary>
    /// Connects and logs on to the gomoku room; WZQTableManager handles its packs.
    /// </summary>
    public static void EnterWZQ()
    {
        tagGameServer server = FindServer(WZQKindID);
        if (server == null)
        {
            Tools.MessageHint("房间暂未开放");
            return;
        }
        Tools.ShowLoad("连接中...", 10);
        RoleManager.Clear();
        NetClient.Connect(server.ServerAddr, server.ServerPort, WZQTableManager.OnPack, () =>
        {
            NetClient.Send(NetCmdType.SUB_GR_LOGON_USERID, CreateLogon(server.KindID, GameConfig.PlazaVersion, GameConfig.PlazaVersion));
        }, OnConnectFail);
    }

    /// <summary>
    /// Forgets every room state (users, battle, match, pond) when the player goes back to the
    /// lobby.
    /// </summary>
    public static void LeaveGame()
    {
        YYCFishManager.Clear();
        FishGameManager.Shutdown();
        SceneLogic.Instance.Clear();
        MatchManager.mIsRun = false;
        RoleManager.Clear();
    }

    /// <summary>
    /// The room logon request for the lobby's user.
    /// </summary>
    public static CS_LoginUserID CreateLogon(ushort kind_id, uint frame_version, uint process_version)
    {
        return new CS_LoginUserID()
        {
            PlazaVersion = GameConfig.PlazaVersion,
            FrameVersion = frame_version,
            ProcessVersion = process_version,
            UserID = UserManager.UserID,
            Password = UserManager.LoginPassword,
            LogonCode = UserManager.LogonCode,
            MachineID = GameUtils.GetMachineID(),
            KindID = kind_id,
        };
    }

    /// <summary>
    /// Shows why a room refused the logon (SC_LoginFail).
    /// </summary>
    public static void ShowLogonFail(NetCmdPack pack)
    {
        Tools.HideLoad();
        Tools.MessageBox(pack.ToObj<SC_LoginFail>().DescribeString);
    }

    /// <summary>
    /// The first room of that kind in the server list, or null.
    /// </summary>
    private static tagGameServer FindServer(int kind_id)
    {
        List<tagGameServer> list = HallHandle.GetServerList(kind_id, 0);
        return list.Count > 0 ? list[0] : null;
    }

    private static void OnConnectFail()
    {
        Tools.HideLoad();
        Tools.MessageHint("网络错误，请重试！");
    }

    /// <summary>
    /// Packs of the fish-pond connection: users first, then the pond (YYCNetHandler).
    /// </summary>
    private static void OnYYCPack(NetCmdPack pack)
    {
        RoleManager.Handle(pack);
        switch ((NetCmdType)pack.cmdTypeId)
        {
            case NetCmdType.SUB_GP_LOGON_FAILURE:
                ShowLogonFail(pack);
                NetClient.CloseConnect();
                return;
            // The pond's scene data: the pond opens now.
            case NetCmdType.SUB_C_CLOCK:
                Tools.HideLoad();
                break;
            // Feed and potions the pond's operations use up or give.
            case NetCmdType.SUB_GR_ITEM_CHANGE:
                HallHandle.Handle(NetCmdType.SUB_GR_ITEM_CHANGE, pack);
                break;
        }
        YYCNetHandler.Handle(pack);
    }
}
