/// <summary>
/// Registered on SUB_S_GOLD_PIG_VALUE. The client reads no field of it.
/// </summary>
public class CMD_C_ApplyBanker_sszp : NetCmdBase
{
}
