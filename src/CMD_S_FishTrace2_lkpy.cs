/// <summary>
/// Registered on SUB_S_FISH_TRACE2_LKPY. The client reads no field of it.
/// </summary>
public class CMD_S_FishTrace2_lkpy : NetCmdBase
{
}
