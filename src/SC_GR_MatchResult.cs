/// <summary>
/// Result of a solo match. Registered on SUB_S_MATCH_RESULT.
/// </summary>
public class SC_GR_MatchResult : NetCmdBase
{
    [TypeInfo(0)]
    public long Score;
}
