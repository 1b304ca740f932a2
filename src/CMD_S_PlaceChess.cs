/// <summary>
/// Registered on SUB_C_BULLET. The client reads no field of it.
/// </summary>
public class CMD_S_PlaceChess : NetCmdBase
{
}
