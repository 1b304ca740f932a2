/// <summary>
/// Asks the match room for the player's best scores. Registered on SUB_GR_GET_BEST_SCORE.
/// </summary>
public class CMD_GR_C_GetBestScore : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public ushort ServerID;
}
