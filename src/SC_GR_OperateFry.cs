/// <summary>
/// Result of a fry operation (R_FryOper / YYCPb.EM_FryOperType codes). Registered on
/// SUB_C_MONTH_CARD_AWARD.
/// </summary>
public class SC_GR_OperateFry : NetCmdBase
{
    [TypeInfo(0)]
    public int RetCode;

    [TypeInfo(1)]
    public byte OperType;

    [TypeInfo(2)]
    public tagFryInfo FryInfo;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
