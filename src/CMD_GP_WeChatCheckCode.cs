/// <summary>
/// Registered on SUB_GP_WECHAT_CHECK_CODE. The client reads no field of it.
/// </summary>
public class CMD_GP_WeChatCheckCode : NetCmdBase
{
}
