/// <summary>
/// Settings of the match being played. Registered on SUB_S_MATCH_CONFIG.
/// </summary>
public class SC_GR_MatchConfig : NetCmdBase
{
    [TypeInfo(0)]
    public uint Rule;

    [TypeInfo(1)]
    public int MatchTime;

    [TypeInfo(2)]
    public long Cost;

    [TypeInfo(3, 65535)]
    public uint[] Point;

    [TypeInfo(4, 65535)]
    public uint[] Award;
}
