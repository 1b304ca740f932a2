/// <summary>
/// Registered on SUB_GP_FRIEND_POS. The client reads no field of it.
/// </summary>
public class CMD_GP_FriendPos : NetCmdBase
{
}
