/// <summary>
/// Registered on SUB_S_CANNON_LEVEL_LKPY. The client reads no field of it.
/// </summary>
public class CMD_S_GAME_GIVEUP_FLAG : NetCmdBase
{
}
