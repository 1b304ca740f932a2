/// <summary>
/// Declares three NetCmdBase field holders that each lead with a byte at position 0, followed by
/// score or error fields and, in two of them, a DescribeString bounded by 128. The info and success
/// classes carry UserScore and UserInsure as long.
/// </summary>
public class CMD_GR_S_UserInsureInfo:NetCmdBase
{
    [TypeInfo(0)]
    public byte ActivityGame;

    [TypeInfo(1)]
    public ushort RevenueTake;

    [TypeInfo(2)]
    public ushort RevenueTransfer;

    [TypeInfo(3)]
    public ushort ServerID;

    [TypeInfo(4)]
    public long UserScore;

    [TypeInfo(5)]
    public long UserInsure;

    [TypeInfo(6)]
    public long TransferPrerequisite;
}
public class CMD_GR_S_UserInsureSuccess : NetCmdBase
{
    [TypeInfo(0)]
    public byte ActivityGame;

    [TypeInfo(1)]
    public long UserScore;

    [TypeInfo(2)]
    public long UserInsure;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
public class CMD_GR_S_UserInsureFailure : NetCmdBase
{
    [TypeInfo(0)]
    public byte BindActivityGame;

    /// <summary>
    /// ErrorCode is a signed int at position 1, after the leading byte, and DescribeString follows
    /// at position 2.
    /// </summary>
    [TypeInfo(1)]
    public int ErrorCode;

    [TypeInfo(2, 128)]
    public string DescribeString;
}
