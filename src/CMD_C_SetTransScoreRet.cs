/// <summary>
/// Reply to CMD_C_SetTransScoreReq; RetCode 0 is accepted. Registered on SUB_C_ITEM_HERO.
/// </summary>
public class CMD_C_SetTransScoreRet : NetCmdBase
{
    [TypeInfo(0)]
    public int RetCode;
}
