/// <summary>
/// Registered on SUB_GP_APPLE_IAP_REQUEST. The client reads no field of it.
/// </summary>
public class CMD_GP_AppleIAPRequest : NetCmdBase
{
}
