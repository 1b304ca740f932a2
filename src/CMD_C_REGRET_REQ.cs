/// <summary>
/// Registered on SUB_C_OPERATE_FRY. The client reads no field of it.
/// </summary>
public class CMD_C_REGRET_REQ : NetCmdBase
{
}
