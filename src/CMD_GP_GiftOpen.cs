/// <summary>
/// Registered on SUB_GR_USER_LEAVE. The client reads no field of it.
/// </summary>
public class CMD_GP_GiftOpen : NetCmdBase
{
}
