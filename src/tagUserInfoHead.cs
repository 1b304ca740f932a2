/// <summary>
/// A player entering the room.
/// </summary>
public class tagUserInfoHead
{
    /// <summary>
    /// The TypeInfo indices run 0 to 9 in declaration order, and only NickName carries a second
    /// argument, 32.
    /// </summary>
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public uint GameID;

    [TypeInfo(2)]
    public ushort FaceID;

    [TypeInfo(3)]
    public byte Gender;

    [TypeInfo(4)]
    public byte MemberOrder;

    [TypeInfo(5)]
    public uint VipLevel;

    /// <summary>
    /// TableID and ChairID are ushort, so each ranges from 0 to 65535.
    /// </summary>
    [TypeInfo(6)]
    public ushort TableID;

    [TypeInfo(7)]
    public ushort ChairID;

    [TypeInfo(8)]
    public byte UserStatus;

    [TypeInfo(9, 32)]
    public string NickName;
}
