/// <summary>
/// Registered on SUB_GR_SERVER_CONFIG. The client reads no field of it.
/// </summary>
public class CMD_GR_SERVER_CONFIG : NetCmdBase
{
}
