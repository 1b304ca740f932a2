/// <summary>
/// Registered on SUB_S_DRAW_LOTTERY_LKPY. The client reads no field of it.
/// </summary>
public class CMD_S_GAME_KICK_FLAG : NetCmdBase
{
}
