/// <summary>
/// A user of a mini-game or hero room (RoleManager). TableID and ChairSeat are 65535 while the user is
/// not seated.
/// </summary>
public class RoleInfo
{
    public uint UserID;
    public ushort TableID;
    public ushort ChairSeat;
    public EnumUserStats UserStatus;
    public byte MemberOrder;
}
