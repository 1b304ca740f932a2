/// <summary>
/// Registered on SUB_C_KICK_USER. The client reads no field of it.
/// </summary>
public class CMD_C_KICK_USER : NetCmdBase
{
}
