/// <summary>
/// Registered on SUB_GP_FRIEND_POS_RESULT. The client reads no field of it.
/// </summary>
public class CMD_GP_UserPosResult : NetCmdBase
{
}
