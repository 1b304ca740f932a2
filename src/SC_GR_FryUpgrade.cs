/// <summary>
/// Upgrade result: UniqueCode is the old fry, FryInfo the new one. Registered on SUB_S_UPGRADE_FRY.
/// </summary>
public class SC_GR_FryUpgrade : NetCmdBase
{
    [TypeInfo(0)]
    public int RetCode;

    [TypeInfo(1)]
    public long UniqueCode;

    [TypeInfo(2)]
    public tagFryInfo FryInfo;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
