/// <summary>
/// Registered on SUB_C_PIRATE_BOX_Collide. The client reads no field of it.
/// </summary>
public class CMD_S_Again_Jetton_fqzs : NetCmdBase
{
}
