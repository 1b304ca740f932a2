/// <summary>
/// Registered on SUB_GP_APPLYER_LIST. The client reads no field of it.
/// </summary>
public class CMD_GP_ApplyerList : NetCmdBase
{
}
