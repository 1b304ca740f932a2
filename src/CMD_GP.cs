/// <summary>
/// Declares NetCmdBase subclasses that only hold public fields. Each field is tagged with a
/// TypeInfo attribute whose first argument counts up from 0 in declaration order within its class.
/// Many classes start with an int ResultCode and end with a string DescribeString that carries 128
/// as a second argument, while array fields mostly carry 65535. None of the classes has methods or
/// constructors, so every field starts at its language default (0 for numbers, null for strings and
/// arrays) until something assigns it.
/// </summary>
public class CMD_GP_SpreaderGiftRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint ConfigID;

    /// <summary>
    /// Every DescribeString in this file shares this second argument of 128, while NickName and
    /// ItemCode use 32 instead.
    /// </summary>
    [TypeInfo(2, 128)]
    public string DescribeString;
}
public class CMD_GP_ExchangeRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint ConfigID;

    [TypeInfo(2)]
    public uint Number;

    /// <summary>
    /// RecordTime is a uint, so it holds 0 to 4294967295, while Status after it is a single byte
    /// capped at 255.
    /// </summary>
    [TypeInfo(3)]
    public uint RecordTime;

    [TypeInfo(4)]
    public byte Status;

    [TypeInfo(5, 128)]
    public string DescribeString;
}
public class CMD_GP_ExchangeExRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint ConfigID;

    [TypeInfo(2)]
    public uint Number;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
public class CMD_GP_ExchangeListRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    /// <summary>
    /// The bound 65535 used here and on most arrays equals ushort.MaxValue; ExchangeList stays null
    /// until assigned.
    /// </summary>
    [TypeInfo(1, 65535)]
    public tagExchangeRecord[] ExchangeList;
}
public class CMD_GP_ExchangeGoodsNumRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    /// <summary>
    /// TicketGive is a signed long, unlike the uint ExchangeTimes beside it, so it is the only
    /// field in this class that can hold a negative value.
    /// </summary>
    [TypeInfo(1)]
    public long TicketGive;

    [TypeInfo(2)]
    public uint ExchangeTimes;

    [TypeInfo(3, 65535)]
    public tagExchangeGoodsNum[] GoodsNumList;
}
public class CMD_GP_MailInfo : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 65535)]
    public tagMailInfo[] MailNumList;
}
public class CMD_GP_OperateMailRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint MailID;

    [TypeInfo(2)]
    public byte Type;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
public class CMD_GP_QueryRankListRet : NetCmdBase
{
    /// <summary>
    /// The three rank lists share the tagRankInfo element type and take positions 0 to 2 with no
    /// scalar before them, unlike the many classes here that lead with ResultCode.
    /// </summary>
    [TypeInfo(0, 65535)]
    public tagRankInfo[] RichList;

    [TypeInfo(1, 65535)]
    public tagRankInfo[] TicketList;

    [TypeInfo(2, 65535)]
    public tagRankInfo[] WinList;
}
public class CMD_GP_TaskProcessRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint Energy;

    [TypeInfo(2)]
    public uint Status;

    [TypeInfo(3, 65535)]
    public tagTaskProgress[] TaskList;
}
public class CMD_GP_TaskEnergyGetRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint TaskID;

    [TypeInfo(2, 128)]
    public string DescribeString;
}
public class CMD_GP_TaskAwardRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint ConfID;

    [TypeInfo(2, 128)]
    public string DescribeString;
}
public class CMD_GP_QueryDayWinRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public long Score;

    [TypeInfo(2, 128)]
    public string DescribeString;
}
public class CMD_GP_QueryInviteRecordRet : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagInviteRecord[] RecordList;
}
public class CMD_GP_QueryInviteAwardRecordRet : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagInviteAward[] ConfIDList;
}
public class CMD_GP_InviteAwardGetRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint ConfigID;

    /// <summary>
    /// Times is a ushort, so it ranges 0 to 65535, narrower than the uint ConfigID before it.
    /// </summary>
    [TypeInfo(2)]
    public ushort Times;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
public class CMD_GP_QueryInviteRankRet : NetCmdBase
{
    /// <summary>
    /// There is no ResultCode here; PoolValue and Number are uint, and the two record arrays follow
    /// at positions 2 and 3.
    /// </summary>
    [TypeInfo(0)]
    public uint PoolValue;

    [TypeInfo(1)]
    public uint Number;

    [TypeInfo(2, 65535)]
    public tagInviteRankRecord[] RecordList;

    [TypeInfo(3, 65535)]
    public tagInviteNotify[] NotifyList;
}
public class CMD_GP_NovicePayRet : NetCmdBase
{
    [TypeInfo(0)]
    public uint LeftTime;

    /// <summary>
    /// PayList is a plain int array rather than an array of a tag type, with the same 65535 bound
    /// as the other arrays.
    /// </summary>
    [TypeInfo(1, 65535)]
    public int[] PayList;
}
public class CMD_GP_UserRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    /// <summary>
    /// GameID, UserLevel, Experience and VipLevel are uint, while MemberOrder is a byte (0 to 255)
    /// and FaceID a ushort (0 to 65535).
    /// </summary>
    [TypeInfo(1)]
    public uint GameID;

    [TypeInfo(2)]
    public byte MemberOrder;

    [TypeInfo(3)]
    public ushort FaceID;

    [TypeInfo(4)]
    public uint UserLevel;

    [TypeInfo(5)]
    public uint Experience;

    [TypeInfo(6)]
    public uint VipLevel;

    /// <summary>
    /// NickName is bounded by 32, a quarter of the 128 used for DescribeString after it.
    /// </summary>
    [TypeInfo(7, 32)]
    public string NickName;

    [TypeInfo(8, 128)]
    public string DescribeString;
}
public class CMD_GP_TicketGiveRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint ConfID;

    [TypeInfo(2)]
    public uint Number;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
public class CMD_GP_AwardNotify : NetCmdBase
{
    /// <summary>
    /// Score and Ticket are long while VipExp is a signed int, so the three amounts in this class
    /// have different ranges.
    /// </summary>
    [TypeInfo(0)]
    public long Score;

    [TypeInfo(1)]
    public long Ticket;

    [TypeInfo(2)]
    public int VipExp;

    [TypeInfo(3, 65535)]
    public tagGameItem[] ItemList;
}
public class CMD_GP_NoviceTaskRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 65535)]
    public tagTaskProgress[] TaskList;
}
public class CMD_GP_NoviceTaskAwardRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint TaskID;

    [TypeInfo(2, 128)]
    public string DescribeString;
}
public class CMD_GP_KeyExchangeRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 128)]
    public string DescribeString;
}
public class CMD_GP_QueryMatchRankListRet : NetCmdBase
{
    /// <summary>
    /// Score1 to Score3 sit at positions 0 to 2 and List1 to List3 at 3 to 5, so each score is
    /// three positions before the list with the same number.
    /// </summary>
    [TypeInfo(0)]
    public long Score1;

    [TypeInfo(1)]
    public long Score2;

    [TypeInfo(2)]
    public long Score3;

    [TypeInfo(3, 65535)]
    public tagRankInfo[] List1;

    [TypeInfo(4, 65535)]
    public tagRankInfo[] List2;

    [TypeInfo(5, 65535)]
    public tagRankInfo[] List3;
}
public class CMD_GP_UseTrumpetRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 32)]
    public string ItemCode;

    [TypeInfo(2)]
    public uint ItemID;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
public class CMD_GP_HeroWarRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint ConfID;

    /// <summary>
    /// Index is signed, unlike ConfID before it, so negative values fit.
    /// </summary>
    [TypeInfo(2)]
    public int Index;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
public class CMD_GP_MobileModifyInsurePassRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 128)]
    public string DescribeString;
}
public class CMD_GP_ItemGiveRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public uint ConfID;

    [TypeInfo(2)]
    public uint Number;

    [TypeInfo(3, 128)]
    public string DescribeString;
}
public class CMD_GP_MonthCardRet : NetCmdBase
{
    /// <summary>
    /// All three fields are uint, and the class has no ResultCode or DescribeString.
    /// </summary>
    [TypeInfo(0)]
    public uint MonthCardEndTime;

    [TypeInfo(1)]
    public uint LuckyCardActiveTime;

    [TypeInfo(2)]
    public uint LuckyCardEndTime;
}
public class CMD_GP_LauncherRet : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagLauncherItem[] LauncherList;
}
public class CMD_GP_RebateRet : NetCmdBase
{
    [TypeInfo(0)]
    public uint StartTime;

    [TypeInfo(1)]
    public uint EndTime;

    [TypeInfo(2)]
    public long Ticket;

    [TypeInfo(3)]
    public long Recharge;

    /// <summary>
    /// TaskList here is an int array, while RankList holds tagRedTaskRecord; both carry 65535.
    /// </summary>
    [TypeInfo(4, 65535)]
    public int[] TaskList;

    [TypeInfo(5, 65535)]
    public tagRedTaskRecord[] RankList;
}
public class CMD_GP_RebateAwardRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    /// <summary>
    /// TaskID is an int here, whereas CMD_GP_TaskEnergyGetRet and CMD_GP_NoviceTaskAwardRet declare
    /// TaskID as uint.
    /// </summary>
    [TypeInfo(1)]
    public int TaskID;

    [TypeInfo(2, 128)]
    public string DescribeString;
}
