/// <summary>
/// Declares three NetCmdBase field holders. The info and success classes both carry UserScore and
/// UserInsure as long values. Only the failure class has an int ResultCode, and the success and
/// failure classes bound DescribeString by 128.
/// </summary>
public class CMD_GP_UserInsureInfo : NetCmdBase
{
    /// <summary>
    /// RevenueTake, RevenueTransfer and ServerID are ushort, so each holds 0 to 65535.
    /// </summary>
    [TypeInfo(0)]
    public ushort RevenueTake;

    [TypeInfo(1)]
    public ushort RevenueTransfer;

    [TypeInfo(2)]
    public ushort ServerID;

    [TypeInfo(3)]
    public long UserScore;

    [TypeInfo(4)]
    public long UserInsure;

    [TypeInfo(5)]
    public long TransferPrerequisite;
}
public class CMD_GP_UserInsureSuccess : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public long UserScore;

    [TypeInfo(2)]
    public long UserInsure;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
public class CMD_GP_UserInsureFailure : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 128)]
    public string DescribeString;
}
