/// <summary>
/// A goods card of the voucher shop (Config/ExchangeGoodsVo): item ItemID for Score vouchers, shown on
/// tab ShowType. Receiver is a StringTable key telling where the card is sent.
/// </summary>
public class ExchangeGoodsVo
{
    public int ID;
    public int ItemID;
    public byte ShowType;
    public string Name;
    public string Icon;
    public int Score;
    public string Receiver;
}
