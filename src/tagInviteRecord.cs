/// <summary>
/// A player the user invited.
/// </summary>
public class tagInviteRecord
{
    /// <summary>
    /// The TypeInfo indices run 0 to 6 in declaration order, and only the two strings carry a
    /// second argument, 32.
    /// </summary>
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 32)]
    public string Accounts;

    [TypeInfo(2, 32)]
    public string NickName;

    [TypeInfo(3)]
    public uint VipLevel;

    [TypeInfo(4)]
    public long TotalRecharge;

    [TypeInfo(5)]
    public long TotalTicket;

    [TypeInfo(6)]
    public uint RecordTime;
}
