/// <summary>
/// Registered on SUB_GP_MOBILE_WECHAT_LOGON. The client reads no field of it.
/// </summary>
public class CMD_GP_MobileWechatLogon : NetCmdBase
{
}
