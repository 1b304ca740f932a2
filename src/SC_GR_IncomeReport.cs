/// <summary>
/// Registered on SUB_S_INCOME_REPORT. The client reads no field of it.
/// </summary>
public class SC_GR_IncomeReport : NetCmdBase
{
}
