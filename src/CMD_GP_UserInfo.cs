/// <summary>
/// Registered on SUB_GP_QUERY_USER_RESULT. The client reads no field of it.
/// </summary>
public class CMD_GP_UserInfo : NetCmdBase
{
}
