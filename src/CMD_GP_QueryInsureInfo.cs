/// <summary>
/// Registered on SUB_GP_QUERY_INSURE_INFO. The client reads no field of it.
/// </summary>
public class CMD_GP_QueryInsureInfo : NetCmdBase
{
}
