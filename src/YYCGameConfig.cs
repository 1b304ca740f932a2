/// <summary>
/// Fish-pond settings sent by the room server (SC_GR_ConfigYYC) when the pond is entered.
/// </summary>
public static class YYCGameConfig
{
    /// <summary>
    /// The fry given with the month card.
    /// </summary>
    public static int FryID;
    public static uint MonthCardAwardID;
    public static uint Item_FeedID;
    public static uint Item_ChuJiPeiYangID;
    public static uint Item_GaoJiPeiYangID;
    /// <summary>
    /// Slots of the fry bag.
    /// </summary>
    public static int FryMaxCount;
    /// <summary>
    /// Top levels of gold (type 1) and chest fry.
    /// </summary>
    public static int MaxLowLv;
    public static int MaxHighLv;
    /// <summary>
    /// The GiftVo of the breeding gift pack.
    /// </summary>
    public static uint PYGiftID;

    public static void SetConfig(SC_GR_ConfigYYC msg)
    {
        FryID = msg.FryID;
        MonthCardAwardID = msg.MonthCardAwardID;
        Item_FeedID = msg.Item_FeedID;
        Item_ChuJiPeiYangID = msg.Item_ChuJiPeiYangID;
        Item_GaoJiPeiYangID = msg.Item_GaoJiPeiYangID;
        FryMaxCount = msg.FryMaxCount;
        MaxLowLv = msg.MaxLowLv;
        MaxHighLv = msg.MaxHighLv;
        PYGiftID = msg.PYGiftID;
    }
}
