/// <summary>
/// Registered on SUB_GP_USER_SAVE_SCORE. The client reads no field of it.
/// </summary>
public class CMD_GP_UserSaveScore : NetCmdBase
{
}
