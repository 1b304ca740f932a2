/// <summary>
/// One row of the invite ranking.
/// </summary>
public class tagInviteRankRecord
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 32)]
    public string NickName;

    [TypeInfo(2)]
    public uint Number;
}
