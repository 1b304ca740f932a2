/// <summary>
/// The lobby name for CMD_GR_RefuseFriend_Result. Registered on SUB_GP_REFUSE_FRIEND_RESULT; it has
/// the same layout.
/// </summary>
public class CMD_GP_RefuseFriendResult : CMD_GR_RefuseFriend_Result
{
}
