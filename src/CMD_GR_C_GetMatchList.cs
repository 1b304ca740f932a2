/// <summary>
/// Asks the match room for its match list. Registered on SUB_C_GET_MATCH_LIST.
/// </summary>
public class CMD_GR_C_GetMatchList : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;
}
