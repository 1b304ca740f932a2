/// <summary>
/// Registered on SUB_GP_MODIFY_INSURE_PASS. The client reads no field of it.
/// </summary>
public class CMD_GP_ModifyInsurePass : NetCmdBase
{
}
