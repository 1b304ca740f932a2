/// <summary>
/// Registered on SUB_GR_USER_JOIN_TABLE. The client reads no field of it.
/// </summary>
public class CMD_GR_UserJoinTableReq : NetCmdBase
{
}
