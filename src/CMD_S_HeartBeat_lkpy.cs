/// <summary>
/// Registered on SUB_S_CANCEL_BANKER. The client reads no field of it.
/// </summary>
public class CMD_S_HeartBeat_lkpy : NetCmdBase
{
}
