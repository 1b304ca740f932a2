/// <summary>
/// Asks for the arena ranking lists. Registered on SUB_GP_QUERY_MATCH_RANK_LIST.
/// </summary>
public class CMD_GP_QueryMatchRankList : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string szMachineID;

    [TypeInfo(2, 33)]
    public string LogonCode;
}
