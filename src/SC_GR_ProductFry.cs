/// <summary>
/// Breeding result: the fry made. Registered on SUB_C_COMPOSE_FRY.
/// </summary>
public class SC_GR_ProductFry : NetCmdBase
{
    [TypeInfo(0)]
    public int RetCode;

    [TypeInfo(1, 65535)]
    public tagFryInfo[] FryList;

    [TypeInfo(2, 128)]
    public string DescribeString;
}
