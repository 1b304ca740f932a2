/// <summary>
/// Registered on SUB_S_APPLY_BANKER. The client reads no field of it.
/// </summary>
public class CMD_S_PlaceJettonBroad_sszp : NetCmdBase
{
}
