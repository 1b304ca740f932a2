/// <summary>
/// Registered on SUB_S_GAME_FREE_FQZS. The client reads no field of it.
/// </summary>
public class CMD_S_GameFree_sszp : NetCmdBase
{
}
