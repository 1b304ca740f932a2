/// <summary>
/// Registered on SUB_S_UPGRADE_FRY. The client reads no field of it.
/// </summary>
public class CMD_C_CancelBanker_sszp : NetCmdBase
{
}
