/// <summary>
/// Registered on SUB_GR_USER_PAY_NOTIFY. The client reads no field of it.
/// </summary>
public class CMD_GR_PayNotify : NetCmdBase
{
}
