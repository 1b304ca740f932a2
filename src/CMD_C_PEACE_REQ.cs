/// <summary>
/// Registered on SUB_C_MONTH_CARD_AWARD. The client reads no field of it.
/// </summary>
public class CMD_C_PEACE_REQ : NetCmdBase
{
}
