/// <summary>
/// Registered on SUB_C_BULLET_COLLIDE. The client reads no field of it.
/// </summary>
public class CMD_S_GameEnd_fqzs : NetCmdBase
{
}
