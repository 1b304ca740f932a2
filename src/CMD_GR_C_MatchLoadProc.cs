/// <summary>
/// The player's loading progress (0-100) before a head-to-head match. Registered on
/// SUB_GR_LOADPROC.
/// </summary>
public class CMD_GR_C_MatchLoadProc : NetCmdBase
{
    [TypeInfo(0)]
    public byte Process;
}
