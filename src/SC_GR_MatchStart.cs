/// <summary>
/// Registered on SUB_S_MATCH_START. The client reads no field of it.
/// </summary>
public class SC_GR_MatchStart : NetCmdBase
{
}
