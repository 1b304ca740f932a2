/// <summary>
/// An arena match; Rule 100-199 is a solo match.
/// </summary>
public class tagMatchInfo
{
    [TypeInfo(0)]
    public uint Rule;

    [TypeInfo(1, 32)]
    public string Name;

    [TypeInfo(2)]
    public long Cost;

    [TypeInfo(3, 65535)]
    public uint[] AwardID;
}
