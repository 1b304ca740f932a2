/// <summary>
/// Registered on SUB_S_FIRE_KEY_LKPY. The client reads no field of it.
/// </summary>
public class CMD_S_FireKey_lkpy : NetCmdBase
{
}
