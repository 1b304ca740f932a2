/// <summary>
/// Registered on SUB_C_INITSETTING. The client reads no field of it.
/// </summary>
public class CMD_S_GameStart_sszp : NetCmdBase
{
}
