/// <summary>
/// Registered on SUB_GP_QUERY_LAUNCHER. The client reads no field of it.
/// </summary>
public class CMD_GP_LauncherReq : NetCmdBase
{
}
