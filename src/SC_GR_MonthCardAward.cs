/// <summary>
/// Month-card award result: the fry given. Registered on SUB_S_MONTH_CARD_AWARD.
/// </summary>
public class SC_GR_MonthCardAward : NetCmdBase
{
    [TypeInfo(0)]
    public int RetCode;

    [TypeInfo(1)]
    public tagFryInfo FryInfo;

    [TypeInfo(2, 128)]
    public string DescribeString;
}
