/// <summary>
/// Registered on SUB_S_SCORE_HISTORY_FQZS. The client reads no field of it.
/// </summary>
public class CMD_S_ScoreHistory_fqzs : NetCmdBase
{
}
