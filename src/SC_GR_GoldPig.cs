/// <summary>
/// Gold-pig collect result. Registered on SUB_S_GOLD_PIG.
/// </summary>
public class SC_GR_GoldPig : NetCmdBase
{
    [TypeInfo(0)]
    public int RetCode;

    [TypeInfo(1)]
    public long Score;

    [TypeInfo(2)]
    public long Ticket;

    [TypeInfo(3)]
    public int Exp;

    [TypeInfo(4, 128)]
    public string DescribeString;
}
