/// <summary>
/// Registered on SUB_C_END_GAME. The client reads no field of it.
/// </summary>
public class CMD_C_END_GAME : NetCmdBase
{
}
