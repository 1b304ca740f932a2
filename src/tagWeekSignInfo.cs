/// <summary>
/// One day of the week sign-in.
/// </summary>
public class tagWeekSignInfo
{
    [TypeInfo(0)]
    public byte SignFlag;

    [TypeInfo(1)]
    public uint AwardID;
}
