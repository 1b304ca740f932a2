/// <summary>
/// Fish-pond settings, sent when the pond is entered. Registered on SUB_C_OPERATE_FRY.
/// </summary>
public class SC_GR_ConfigYYC : NetCmdBase
{
    [TypeInfo(0)]
    public int FryID;

    [TypeInfo(1)]
    public uint MonthCardAwardID;

    [TypeInfo(2)]
    public uint Item_FeedID;

    [TypeInfo(3)]
    public uint Item_ChuJiPeiYangID;

    [TypeInfo(4)]
    public uint Item_GaoJiPeiYangID;

    [TypeInfo(5)]
    public int FryMaxCount;

    [TypeInfo(6)]
    public int MaxLowLv;

    [TypeInfo(7)]
    public int MaxHighLv;

    [TypeInfo(8)]
    public uint PYGiftID;
}
