/// <summary>
/// The lobby name for CMD_GR_AgreeFriend_Result. Registered on SUB_GP_AGREE_FRIEND_RESULT; it has
/// the same layout.
/// </summary>
public class CMD_GP_AgreeFriendResult : CMD_GR_AgreeFriend_Result
{
}
