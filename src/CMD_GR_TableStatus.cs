/// <summary>
/// Registered on SUB_GR_TABLE_STATUS. The client reads no field of it.
/// </summary>
public class CMD_GR_TableStatus : NetCmdBase
{
}
