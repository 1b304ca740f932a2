/// <summary>
/// Registered on SUB_C_ITEM_SKILL_COLLIDE. The client reads no field of it.
/// </summary>
public class CMD_S_CancelBanker_sszp : NetCmdBase
{
}
