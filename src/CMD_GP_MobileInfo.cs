/// <summary>
/// Registered on SUB_GP_MOBILE_INFO. The client reads no field of it.
/// </summary>
public class CMD_GP_MobileInfo : NetCmdBase
{
}
