/// <summary>
/// Sets the most a five-in-a-row table may win or lose. Registered on SUB_C_SET_TRANS_SCORE.
/// </summary>
public class CMD_C_SetTransScoreReq : NetCmdBase
{
    [TypeInfo(0)]
    public long Score;
}
