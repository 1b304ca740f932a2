/// <summary>
/// Registered on SUB_S_WORLDBOSS_COSTRANK. The client reads no field of it.
/// </summary>
public class SC_GR_WorldBossCostRank : NetCmdBase
{
}
