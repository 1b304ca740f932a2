/// <summary>
/// Registered on SUB_S_PLAYER_JOININ. The client reads no field of it.
/// </summary>
public class CMD_S_Pass : NetCmdBase
{
}
