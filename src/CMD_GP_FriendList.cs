/// <summary>
/// Registered on SUB_GP_FRIEND_LIST, SUB_C_RANK_LIST. The client reads no field of it.
/// </summary>
public class CMD_GP_FriendList : NetCmdBase
{
}
