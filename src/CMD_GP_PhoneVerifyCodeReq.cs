/// <summary>
/// Registered on SUB_GP_VERIFY_CODE. The client reads no field of it.
/// </summary>
public class CMD_GP_PhoneVerifyCodeReq : NetCmdBase
{
}
