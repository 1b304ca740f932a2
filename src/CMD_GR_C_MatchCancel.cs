/// <summary>
/// Registered on SUB_GR_MATCHCANCEL. The client reads no field of it.
/// </summary>
public class CMD_GR_C_MatchCancel : NetCmdBase
{
}
