/// <summary>
/// Registered on SUB_C_LAUNCHER_SKILL. The client reads no field of it.
/// </summary>
public class CMD_S_LockTimeout_lkpy : NetCmdBase
{
}
