/// <summary>
/// Registered on SUB_S_WORLDBOSS_CATCH. The client reads no field of it.
/// </summary>
public class SC_GR_WorldBossCatch : NetCmdBase
{
}
