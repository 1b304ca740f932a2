/// <summary>
/// Registered on SUB_GP_VERIFY_NICKNAME_RLT. The client reads no field of it.
/// </summary>
public class CMD_GP_VerifyNickNameRlt : NetCmdBase
{
}
