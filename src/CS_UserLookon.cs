/// <summary>
/// Registered on SUB_GR_USER_LOOKON. The client reads no field of it.
/// </summary>
public class CS_UserLookon : NetCmdBase
{
}
