/// <summary>
/// Registered on SUB_GP_MODIFY_LOGON_PASS. The client reads no field of it.
/// </summary>
public class CMD_GP_ModifyLogonPass : NetCmdBase
{
}
