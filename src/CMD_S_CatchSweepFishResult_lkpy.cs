/// <summary>
/// Registered on SUB_C_ITEM_SKILL. The client reads no field of it.
/// </summary>
public class CMD_S_CatchSweepFishResult_lkpy : NetCmdBase
{
}
