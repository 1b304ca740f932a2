/// <summary>
/// Registered on SUB_S_WORLDBOSS_GRANT. The client reads no field of it.
/// </summary>
public class SC_GR_WorldBossGrant : NetCmdBase
{
}
