/// <summary>
/// Registered on SUB_C_INCOME_REPORT. The client reads no field of it.
/// </summary>
public class CMD_C_IsGiveup : NetCmdBase
{
}
