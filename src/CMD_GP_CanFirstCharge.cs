/// <summary>
/// Registered on SUB_GP_CAN_FIRSTCHARGE. The client reads no field of it.
/// </summary>
public class CMD_GP_CanFirstCharge : NetCmdBase
{
}
