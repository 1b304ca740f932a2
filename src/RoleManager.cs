using System.Collections.Generic;

/// <summary>
/// The users of the room server the client is logged on to, as the room sends them: the tables
/// (SC_ConfigServer), who is in the room (SC_UserEnter) and where each one sits (SC_GR_UserStatus).
/// It also keeps RoleInfoModel's players (LobbyUsersMap, Self) and raises UserEnterTable /
/// UserLeaveTable with the RoleInfo when a user sits down at or leaves a table.
/// </summary>
public static class RoleManager
{
    public const ushort INVALID_ID = 65535;

    public static int TableCount;
    public static int ChairCount;

    /// <summary>
    /// Every user in the room, by UserID.
    /// </summary>
    public static Dictionary<uint, RoleInfo> dic_role = new Dictionary<uint, RoleInfo>();

    /// <summary>
    /// The local user's entry; null until the room sent it.
    /// </summary>
    public static RoleInfo Self;

    /// <summary>
    /// The users sitting at that table.
    /// </summary>
    public static List<RoleInfo> GetRoleByTable(ushort table_id)
    {
        List<RoleInfo> list = new List<RoleInfo>();
        foreach (RoleInfo role in dic_role.Values)
        {
            if (role.TableID == table_id && IsSeated(role.UserStatus))
            {
                list.Add(role);
            }
        }
        return list;
    }

    /// <summary>
    /// Forgets the room when its connection is opened or closed.
    /// </summary>
    public static void Clear()
    {
        dic_role.Clear();
        Self = null;
        TableCount = 0;
        ChairCount = 0;
        RoleInfoModel.Clear();
        RoleInfoModel.Self = new PlayerInfo();
    }

    /// <summary>
    /// Handles the user packs of the room connection; room connections pass every pack here.
    /// </summary>
    public static void Handle(NetCmdPack pack)
    {
        switch ((NetCmdType)pack.cmdTypeId)
        {
            case NetCmdType.SUB_GR_CONFIG_SERVER:
                {
                    SC_ConfigServer cmd = pack.ToObj<SC_ConfigServer>();
                    TableCount = cmd.TableCount;
                    ChairCount = cmd.ChairCount;
                }
                break;
            case NetCmdType.SUB_GR_USER_ENTER:
                UserEnter(pack.ToObj<SC_UserEnter>());
                break;
            // SC_GR_UserStatus and SC_GR_UserScore use these lobby codes on the room connection.
            case NetCmdType.SUB_GP_MODIFY_INSURE_PASS:
                UserStatus(pack.ToObj<SC_GR_UserStatus>());
                break;
            case NetCmdType.SUB_GP_MODIFY_LOGON_PASS:
                UserScore(pack.ToObj<SC_GR_UserScore>());
                break;
        }
    }

    static bool IsSeated(EnumUserStats status)
    {
        return status != EnumUserStats.US_NULL && status != EnumUserStats.US_FREE && status != EnumUserStats.US_LOOKON;
    }

    static void UserEnter(SC_UserEnter cmd)
    {
        tagUserInfoHead head = cmd.UserInfoHead;
        RoleInfo role = new RoleInfo()
        {
            UserID = head.UserID,
            TableID = head.TableID,
            ChairSeat = head.ChairID,
            UserStatus = (EnumUserStats)head.UserStatus,
            MemberOrder = head.MemberOrder,
        };
        dic_role[role.UserID] = role;

        PlayerInfo player = new PlayerInfo()
        {
            UserID = head.UserID,
            NickName = head.NickName,
            FaceID = head.FaceID,
            Vip = head.VipLevel,
            MemberOrder = head.MemberOrder,
            TableID = head.TableID,
            ChairSeat = (byte)head.ChairID,
            IsTable = IsSeated(role.UserStatus),
            UserStatus = role.UserStatus,
        };
        if (cmd.UserInfoExt != null)
        {
            player.UserLv = cmd.UserInfoExt.UserLv;
            player.UserExp = cmd.UserInfoExt.UserExp;
            player.GoldNum = cmd.UserInfoExt.Score;
        }
        RoleInfoModel.LobbyUsersMap[player.UserID] = player;

        if (role.UserID == UserManager.UserID)
        {
            Self = role;
            RoleInfoModel.Self = player;
        }
    }

    /// <summary>
    /// Leaving is announced while the role still holds its old table and chair, sitting down
    /// after the new ones are set. A user whose status becomes US_NULL has left the room.
    /// </summary>
    static void UserStatus(SC_GR_UserStatus cmd)
    {
        RoleInfo role;
        if (!dic_role.TryGetValue(cmd.userID, out role))
        {
            return;
        }
        tagUserStatus status = cmd.UserStats;
        EnumUserStats new_status = (EnumUserStats)status.UserStatus;
        bool was_seated = IsSeated(role.UserStatus);
        bool is_seated = IsSeated(new_status);
        bool moved = role.TableID != status.TableID || role.ChairSeat != status.ChairID;

        if (was_seated && (!is_seated || moved))
        {
            EventManager.Notifiy(GameEvent.UserLeaveTable, role);
        }

        role.TableID = status.TableID;
        role.ChairSeat = status.ChairID;
        role.UserStatus = new_status;
        PlayerInfo player = RoleInfoModel.FindPlayer(role.UserID);
        if (player != null)
        {
            player.TableID = status.TableID;
            player.ChairSeat = (byte)status.ChairID;
            player.UserStatus = new_status;
            player.IsTable = is_seated;
        }

        if (new_status == EnumUserStats.US_NULL)
        {
            dic_role.Remove(role.UserID);
            RoleInfoModel.LobbyUsersMap.Remove(role.UserID);
        }
        else if (is_seated && (!was_seated || moved))
        {
            EventManager.Notifiy(GameEvent.UserEnterTable, role);
        }
    }

    static void UserScore(SC_GR_UserScore cmd)
    {
        PlayerInfo player = RoleInfoModel.FindPlayer(cmd.UserID);
        if (player == null)
        {
            return;
        }
        player.GoldNum = cmd.UserScroe.Score;
        if (cmd.UserID == UserManager.UserID)
        {
            UserManager.UserGold = cmd.UserScroe.Score;
            UserManager.UserInsure = cmd.UserScroe.Insure;
            EventManager.Notifiy(GameEvent.Hall_UserInfoChange);
        }
    }
}
