/// <summary>
/// Registered on SUB_GP_SHUTDOWN. The client reads no field of it.
/// </summary>
public class CMD_GP_ShutDown : NetCmdBase
{
}
