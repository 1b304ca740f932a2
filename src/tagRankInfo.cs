/// <summary>
/// One row of a ranking.
/// </summary>
public class tagRankInfo
{
    /// <summary>
    /// The TypeInfo indices run 0 to 6 in declaration order, and only the two string fields carry a
    /// second argument, 32.
    /// </summary>
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public ushort FaceID;

    [TypeInfo(2)]
    public byte MemberOrder;

    [TypeInfo(3)]
    public uint VipLevel;

    [TypeInfo(4, 32)]
    public string NickName;

    [TypeInfo(5, 32)]
    public string UnderWrite;

    [TypeInfo(6)]
    public long Score;
}
