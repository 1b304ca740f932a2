/// <summary>
/// Registered on SUB_S_FISHPOND_UPGRADE. The client reads no field of it.
/// </summary>
public class CMD_C_TRADE_REQ : NetCmdBase
{
}
