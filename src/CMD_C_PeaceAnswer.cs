/// <summary>
/// Registered on SUB_C_GOLD_PIG. The client reads no field of it.
/// </summary>
public class CMD_C_PeaceAnswer : NetCmdBase
{
}
