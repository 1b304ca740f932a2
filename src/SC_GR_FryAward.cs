/// <summary>
/// What a stocked fry yielded. Registered on SUB_C_INCOME_REPORT.
/// </summary>
public class SC_GR_FryAward : NetCmdBase
{
    [TypeInfo(0)]
    public long UniqueCode;

    [TypeInfo(1)]
    public long Score;

    [TypeInfo(2)]
    public long Ticket;
}
