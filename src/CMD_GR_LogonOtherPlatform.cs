/// <summary>
/// Registered on SUB_GR_LOGON_OTHERPLATFORM. The client reads no field of it.
/// </summary>
public class CMD_GR_LogonOtherPlatform : NetCmdBase
{
}
