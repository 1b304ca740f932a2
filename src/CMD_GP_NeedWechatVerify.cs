/// <summary>
/// Registered on SUB_GP_NEED_WECHAT_VERIFY. The client reads no field of it.
/// </summary>
public class CMD_GP_NeedWechatVerify : NetCmdBase
{
}
