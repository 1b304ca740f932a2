/// <summary>
/// Registered on SUB_C_SET_LR_MULTI. The client reads no field of it.
/// </summary>
public class CMD_S_RegretResult : NetCmdBase
{
}
