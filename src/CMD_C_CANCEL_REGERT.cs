/// <summary>
/// Registered on SUB_C_CANCEL_REGERT. The client reads no field of it.
/// </summary>
public class CMD_C_CANCEL_REGERT : NetCmdBase
{
}
