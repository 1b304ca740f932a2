/// <summary>
/// Registered on SUB_GR_TAKE_SCORE_REQUEST. The client reads no field of it.
/// </summary>
public class CMD_GR_C_TakeScoreRequest : NetCmdBase
{
}
