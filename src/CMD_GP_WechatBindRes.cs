/// <summary>
/// Registered on SUB_GP_Wechat_Bind_RES. The client reads no field of it.
/// </summary>
public class CMD_GP_WechatBindRes : NetCmdBase
{
}
