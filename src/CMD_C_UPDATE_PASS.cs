/// <summary>
/// Registered on SUB_C_UPDATE_PASS. The client reads no field of it.
/// </summary>
public class CMD_C_UPDATE_PASS : NetCmdBase
{
}
