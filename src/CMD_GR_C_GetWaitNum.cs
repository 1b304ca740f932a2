/// <summary>
/// Registered on SUB_GR_GET_WAIT. The client reads no field of it.
/// </summary>
public class CMD_GR_C_GetWaitNum : NetCmdBase
{
}
