/// <summary>
/// Registered on SUB_C_PIRATE_BOX_Collide. The client reads no field of it.
/// </summary>
public class CMD_S_SceneEnd_lkpy : NetCmdBase
{
}
