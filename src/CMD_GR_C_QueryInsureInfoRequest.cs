/// <summary>
/// Registered on SUB_GR_QUERY_INSURE_INFO. The client reads no field of it.
/// </summary>
public class CMD_GR_C_QueryInsureInfoRequest : NetCmdBase
{
}
