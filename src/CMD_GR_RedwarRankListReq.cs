/// <summary>
/// Registered on SUB_GR_REDWAR_RANK. The client reads no field of it.
/// </summary>
public class CMD_GR_RedwarRankListReq : NetCmdBase
{
}
