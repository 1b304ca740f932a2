/*
 * Static, shared state for the local player and the lobby: room settings, ticket and lottery
 * counters, and a map of lobby users keyed by user ID. Lookups search that map by ID, or by table
 * and seat while skipping spectators. AddGold credits the table player during a game and Self
 * otherwise, then raises a gold-change event.
 */
using System.Collections.Generic;
public class RoleInfoModel
{
    public static bool IsInRoom { get; set; }
    public static PlayerInfo Self = new PlayerInfo();
    public static uint RoomCfgID;
    public static int RoomDeduct;
    public static EnumGameMode GameMode;
    public static EnumCoinMode CoinMode;

    public static Dictionary<uint, PlayerInfo> LobbyUsersMap = new Dictionary<uint, PlayerInfo>();

    public static PlayerInfo FindPlayer(uint user_id)
    {
        PlayerInfo p;
        if (LobbyUsersMap.TryGetValue(user_id, out p))
        {
            return p;
        }
        return null;
    }

    /// <summary>
    /// Returns the first matching non-spectator in dictionary enumeration order, or null.
    /// </summary>
    public static PlayerInfo FindPlayer(ushort table, int s_seat)
    {
        foreach (var p in LobbyUsersMap.Values)
        {
            if (p.TableID == table && p.ChairSeat == s_seat&&p.UserStatus!=EnumUserStats.US_LOOKON)
            {
                return p;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns one non-spectator at the table whose seat differs from s_seat, or null.
    /// </summary>
    public static PlayerInfo GetOtherPlayerByTable(ushort table, byte s_seat)
    {
        foreach (var p in LobbyUsersMap.Values)
        {
            if (p.TableID == table && p.ChairSeat != s_seat && p.UserStatus != EnumUserStats.US_LOOKON)
            {
                return p;
            }
        }
        return null;
    }

    /// <summary>
    /// Empties only the lobby map; Self and the room fields keep their values.
    /// </summary>
    public static void Clear()
    {
        LobbyUsersMap.Clear();
    }

    public static long Lotterty;
    public static long DayTicket;
    public static long WeekTicket;
    public static uint GetGold()
    {
        return (uint)Self.GoldNum;
    }

    public static void AddGold(long gold)
    {
        // During a game the gold goes into ChangeGold, and nothing is added if no table player
        // matches this seat.
        if (!SingleTon<SceneLogic>.Instance.IsGameOver)
        {
            TablePlayerInfo p = SingleTon<SceneLogic>.Instance.FModel.GetTabPlayerByCSeat(SingleTon<SceneLogic>.Instance.PlayerMgr.MyClientSeat);
            if(p!=null)
            {
                p.ChangeGold += gold;
            }
        }
        else
        {
            Self.GoldNum += gold;
        }

        // Raised on both paths, with the local user ID.
        EventManager.Notifiy("Msg_GoldNumChange", Self.UserID);
    }
}
