/// <summary>
/// Registered on SUB_GP_MODIFY_UNDER_WRITE. The client reads no field of it.
/// </summary>
public class CMD_GP_ModifyUnderWriteRet : NetCmdBase
{
}
