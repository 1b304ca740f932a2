/// <summary>
/// Registered on SUB_GP_QUERY_MEMBER_INFO. The client reads no field of it.
/// </summary>
public class CMD_GP_MemberInfo : NetCmdBase
{
}
