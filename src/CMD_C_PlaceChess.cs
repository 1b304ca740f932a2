/// <summary>
/// Registered on SUB_C_CLOCK. The client reads no field of it.
/// </summary>
public class CMD_C_PlaceChess : NetCmdBase
{
}
