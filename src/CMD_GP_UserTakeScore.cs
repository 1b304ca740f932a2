/// <summary>
/// Registered on SUB_GP_USER_TAKE_SCORE. The client reads no field of it.
/// </summary>
public class CMD_GP_UserTakeScore : NetCmdBase
{
}
