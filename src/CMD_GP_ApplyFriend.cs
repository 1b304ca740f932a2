/// <summary>
/// Registered on SUB_GP_APPLY_FRIEND. The client reads no field of it.
/// </summary>
public class CMD_GP_ApplyFriend : NetCmdBase
{
}
