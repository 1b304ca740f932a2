/// <summary>
/// Result of a head-to-head match, one entry a player. Registered on SUB_S_MULMATCH_RESULT.
/// </summary>
public class SC_GR_MulMatchResult : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagMatchResult[] MatchResult;
}
