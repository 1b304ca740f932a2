/// <summary>
/// Registered on SUB_GP_REFUSE_FRIEND. The client reads no field of it.
/// </summary>
public class CMD_GP_RefuseFriend : NetCmdBase
{
}
