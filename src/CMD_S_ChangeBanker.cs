/// <summary>
/// Registered on SUB_S_CHANGE_BANKER. The client reads no field of it.
/// </summary>
public class CMD_S_ChangeBanker : NetCmdBase
{
}
