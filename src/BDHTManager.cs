using System.Collections.Generic;

/// <summary>
/// The pufferfish game (BDHT): its rooms and attack items as the room server sends them, the room
/// the player sits in, and the tool chosen in the battle screen. GameManager.EnterBDHTMax connects;
/// every pack of that connection comes through OnPack.
/// </summary>
public static class BDHTManager
{
    /// <summary>
    /// The attack tools, in the order of the battle screen.
    /// </summary>
    public enum SelectItem
    {
        CYP,
        JMDZ,
        SZ,
        PDG,
    }

    /// <summary>
    /// The rooms. The value is the room's table on the server and the type of puffer hatched in
    /// it; Entry is another name of the first room.
    /// </summary>
    public enum RoomType
    {
        NewHand = 1,
        Entry = NewHand,
        Junior = 2,
        Middle = 3,
        High = 4,
    }

    /// <summary>
    /// A room of the game: price of a puffer, score at which it stops growing, and the multiple of
    /// the attack item prices.
    /// </summary>
    public class RoomInfo
    {
        public RoomType Type;
        public long BasePrice;
        public long MaxPrice;
        public ushort ItemMulti;
    }

    /// <summary>
    /// An attack item (1001-1004) and its base price.
    /// </summary>
    public class ItemInfo
    {
        public uint ItemID;
        public long Price;
    }

    public static Item_Bdht_Item CurSelectItem;
    public static RoomType EnterRoomType;
    public static long CurBasePrice;
    public static long CurMaxPrice;
    public static ushort CurItemMulti;

    public static List<RoomInfo> mRoomList = new List<RoomInfo>();

    /// <summary>
    /// True when the logon sits in the dearest affordable room at once (quick start, missions);
    /// false when it opens the room list (the lobby's puffer button).
    /// </summary>
    public static bool mSitMax;
    public static ItemInfo[] mItemArrary = new ItemInfo[0];

    /// <summary>
    /// Sits in a room: the room's prices become the current ones. The battle screen opens when
    /// the room sends its scene.
    /// </summary>
    public static void SitRoom(RoomInfo room)
    {
        EnterRoomType = room.Type;
        CurBasePrice = room.BasePrice;
        CurMaxPrice = room.MaxPrice;
        CurItemMulti = room.ItemMulti;
        NetClient.Send(NetCmdType.SUB_GR_USER_SITDOWN, new CS_UserSitDown()
        {
            TableID = (ushort)room.Type,
            ChairID = RoleManager.INVALID_ID,
            Password = string.Empty,
        });
    }

    /// <summary>
    /// Packs of the pufferfish connection (the codes are the game's own meanings of main 200).
    /// </summary>
    public static void OnPack(NetCmdPack pack)
    {
        bool was_seated = RoleManager.Self != null && RoleManager.Self.TableID != RoleManager.INVALID_ID;
        RoleManager.Handle(pack);
        switch ((NetCmdType)pack.cmdTypeId)
        {
            case NetCmdType.SUB_GP_LOGON_FAILURE:
                GameManager.ShowLogonFail(pack);
                NetClient.CloseConnect();
                break;
            // SC_GR_RoomData: BasePrice, MaxPrice and ItemMulti by room (NewHand first).
            case NetCmdType.SUB_C_GOLD_PIG:
                {
                    SC_GR_RoomData cmd = pack.ToObj<SC_GR_RoomData>();
                    mRoomList.Clear();
                    for (int i = 0; i < cmd.BasePrice.Length; i++)
                    {
                        mRoomList.Add(new RoomInfo()
                        {
                            Type = (RoomType)(i + 1),
                            BasePrice = cmd.BasePrice[i],
                            MaxPrice = cmd.MaxPrice[i],
                            ItemMulti = cmd.ItemMulti[i],
                        });
                    }
                }
                break;
            // SC_GR_ConfigData: the attack items and their prices.
            case NetCmdType.SUB_C_INCOME_REPORT:
                {
                    SC_GR_ConfigData cmd = pack.ToObj<SC_GR_ConfigData>();
                    mItemArrary = new ItemInfo[cmd.ItemID.Length];
                    for (int i = 0; i < mItemArrary.Length; i++)
                    {
                        mItemArrary[i] = new ItemInfo() { ItemID = cmd.ItemID[i], Price = cmd.ItemPrice[i] };
                    }
                }
                break;
            case NetCmdType.SUB_GR_LOGON_FINISH:
                if (mSitMax)
                {
                    SitMaxRoom();
                }
                else
                {
                    Tools.HideLoad();
                    UI.ExitAllUI();
                    UI.EnterUI<UI_BdhtRoom>(GameEnum.BDHT).InitData();
                }
                break;
            // SC_GR_SceneData: the puffer of the table; a score of 0 means none is hatched yet.
            case NetCmdType.SUB_C_MONTH_CARD_AWARD:
                {
                    SC_GR_SceneData cmd = pack.ToObj<SC_GR_SceneData>();
                    Tools.HideLoad();
                    UI.ExitAllUI();
                    UI.EnterUI<UI_BdhtBattle>(GameEnum.BDHT).InitData(cmd.PufferType, cmd.CurScore);
                }
                break;
            // The player stood up (the battle screen's exit): back to the lobby.
            case NetCmdType.SUB_GP_MODIFY_INSURE_PASS:
                if (was_seated && RoleManager.Self.TableID == RoleManager.INVALID_ID)
                {
                    NetClient.CloseConnect();
                    GameSceneManager.BackToHall(GameEnum.BDHT, null);
                }
                break;
        }
    }

    /// <summary>
    /// Sits in the dearest room whose puffer the player can pay for.
    /// </summary>
    private static void SitMaxRoom()
    {
        RoomInfo room = null;
        foreach (RoomInfo info in mRoomList)
        {
            if (info.BasePrice <= UserManager.UserGold && (room == null || info.BasePrice > room.BasePrice))
            {
                room = info;
            }
        }
        if (room == null)
        {
            Tools.HideLoad();
            Tools.MessageHint("金币不足");
            NetClient.CloseConnect();
            return;
        }
        SitRoom(room);
    }
}
