/// <summary>
/// Reply to CMD_GP_TouristUpgrade. Registered on SUB_GP_TOURIST_UPGRADE.
/// </summary>
public class CMD_GP_TouristUpgradeRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 128)]
    public string DescribeString;
}
