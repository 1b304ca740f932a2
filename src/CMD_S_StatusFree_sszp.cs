/// <summary>
/// Registered on SUB_GF_GAME_SCENE_FREE_FQZS. The client reads no field of it.
/// </summary>
public class CMD_S_StatusFree_sszp : NetCmdBase
{
}
