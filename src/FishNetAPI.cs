using System;

/// <summary>
/// The battle room connection (fishing rooms, arena matches, hero rooms) over SingleTon&lt;NetServices&gt;:
/// connect, log on, sit, stand up, cannon changes. Every pack of the connection goes first to
/// RoleManager, then to the room's managers (HeroBossManager, MatchManager, SceneLogic), then to
/// the screens' handlers.
/// </summary>
public class FishNetAPI
{
    private VoidCall mOnLogon;

    /// <summary>
    /// Opens the connection to a room of the server list and remembers it as the last room
    /// (GameManager.PreServer); ok or fail runs on the main thread.
    /// </summary>
    public void Connect(tagGameServer server, Action ok, Action fail)
    {
        Disconnect();
        GameManager.PreServer = server;
        SingleTon<NetServices>.Instance.Connect(server.ServerAddr, server.ServerPort, OnPack, ok, fail);
    }

    /// <summary>
    /// Logs on to the connected room as the lobby's user; on_logon runs when the room has sent
    /// its tables and users (SUB_GR_LOGON_FINISH). A refused logon shows the room's reason and
    /// closes the connection.
    /// </summary>
    public void Login(ushort kind_id, uint frame_version, uint process_version, VoidCall on_logon)
    {
        mOnLogon = on_logon;
        SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_LOGON_USERID, GameManager.CreateLogon(kind_id, frame_version, process_version));
    }

    /// <summary>
    /// Closes the room connection and forgets the room's users and battle.
    /// </summary>
    public void Disconnect()
    {
        mOnLogon = null;
        SingleTon<NetServices>.Instance.Disconnect();
        SceneLogic.Instance.Clear();
        RoleManager.Clear();
    }

    /// <summary>
    /// Stands up from the table the local user sits at; force leaves even during a game.
    /// </summary>
    public void LeaveTable(bool force)
    {
        if (RoleManager.Self == null)
        {
            return;
        }
        SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_USER_STANDUP, new CS_UserStandUp()
        {
            TableID = RoleManager.Self.TableID,
            ChairID = RoleManager.Self.ChairSeat,
            ForceLeave = (byte)(force ? 1 : 0),
        });
    }

    /// <summary>
    /// Asks for a seat at another table: a new match of the same kind in an arena match, any free
    /// seat otherwise. The player stays in the scene while the seat changes.
    /// </summary>
    public void ChangeTableSeat()
    {
        FishGameManager.mIsChangeTable = true;
        if (MatchManager.msg_info != null && (RoleInfoModel.GameMode == EnumGameMode.Mode_PK_Single || RoleInfoModel.GameMode == EnumGameMode.Mode_PK_Double))
        {
            MatchManager.SendMatchSit();
        }
        else
        {
            SitInTable(RoleManager.INVALID_ID, RoleManager.INVALID_ID, string.Empty);
        }
    }

    /// <summary>
    /// Asks the room for the game scene of the table the player sits at (SC_GR_GameConfig and the
    /// players follow).
    /// </summary>
    public void GetGameOption()
    {
        SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GF_GAME_OPTION, new CS_GF_GameOption()
        {
            AllowLookon = 0,
            FrameVersion = GameConfig.PlazaVersion,
            ClientVersion = GameConfig.VersionCodeMatch,
        });
    }

    public void ChangeLauncher(uint lcr_cfg_id, byte level)
    {
        SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_C_SET_LAUNCHER, new CS_GR_SetLauncherType()
        {
            LrCfgID = lcr_cfg_id,
            LrLevel = level,
        });
    }

    /// <summary>
    /// Asks for a seat; 65535 (or 255 from the hero room's quick button) leaves the choice to the
    /// server.
    /// </summary>
    public void SitInTable(ushort table_id, int chair_id, string password)
    {
        SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_USER_SITDOWN, new CS_UserSitDown()
        {
            TableID = table_id,
            ChairID = (ushort)chair_id,
            Password = password,
        });
    }

    private void OnPack(NetCmdPack pack)
    {
        RoleManager.Handle(pack);
        switch ((NetCmdType)pack.cmdTypeId)
        {
            case NetCmdType.SUB_GP_LOGON_FAILURE:
                GameManager.ShowLogonFail(pack);
                Disconnect();
                return;
            case NetCmdType.SUB_GR_LOGON_FINISH:
                if (mOnLogon != null)
                {
                    VoidCall call = mOnLogon;
                    mOnLogon = null;
                    call();
                }
                break;
        }
        HeroBossManager.Handle(pack);
        MatchManager.Handle(pack);
        SceneLogic.Instance.Handle(pack);
    }
}
