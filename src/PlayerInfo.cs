/// <summary>
/// A user in the room (RoleInfoModel.Self and LobbyUsersMap). ChairSeat is the server seat.
/// </summary>
public class PlayerInfo
{
    public uint UserID;
    public string NickName;
    public ushort FaceID;
    public uint Vip;
    public byte MemberOrder;
    public uint UserLv;
    public uint UserExp;
    public long GoldNum;
    public ushort TableID;
    public byte ChairSeat;
    public bool IsTable;
    public EnumUserStats UserStatus;
}
