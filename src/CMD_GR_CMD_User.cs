/// <summary>
/// Declares NetCmdBase subclasses that mostly pair a uint user ID with a nested tag value or with
/// counters. SC_UserEnter holds two nested structures instead: a tagUserInfoHead and a
/// tagUserinfoExt.
/// </summary>
public class SC_UserEnter : NetCmdBase
{
    [TypeInfo(0)]
    public tagUserInfoHead UserInfoHead;

    [TypeInfo(1)]
    public tagUserinfoExt UserInfoExt;
};

public class SC_GR_UserScore : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public tagUserScore UserScroe;
};

public class SC_GR_UserStatus : NetCmdBase
{
    [TypeInfo(0)]
    public uint userID;

    [TypeInfo(1)]
    public tagUserStatus UserStats;
};

public class SC_GR_RequestFailure : NetCmdBase
{
    [TypeInfo(0)]
    public int ErrorCode;

    /// <summary>
    /// DescribeString passes true as its second TypeInfo argument instead of a number such as 128.
    /// </summary>
    [TypeInfo(1, true)]
    public string DescribeString;
};

public class CMD_GR_UserAlms : NetCmdBase
{
    [TypeInfo(0)]
    public uint userID;

    /// <summary>
    /// Count is a ushort and Time a uint, so they range 0 to 65535 and 0 to 4294967295.
    /// </summary>
    [TypeInfo(1)]
    public ushort Count;

    [TypeInfo(2)]
    public uint Time;
};

public class SC_GR_UserTicket : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public int Source;

    [TypeInfo(2)]
    public long AddScore;

    [TypeInfo(3)]
    public long Score;
};
