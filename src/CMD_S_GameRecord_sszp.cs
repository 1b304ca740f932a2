/// <summary>
/// Registered on SUB_C_LR_SKILL_COLLIDE. The client reads no field of it.
/// </summary>
public class CMD_S_GameRecord_sszp : NetCmdBase
{
}
