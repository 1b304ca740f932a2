/// <summary>
/// An item of the voucher shop (Config/ExchangeItemsVo): item Item for Score vouchers, shown on tab
/// ShowType. Price is its money value as text; rows with IsShow set are not listed; IsSend allows gifting.
/// </summary>
public class ExchangeItemsVo
{
    public int ID;
    public int Item;
    public byte ShowType;
    public int Score;
    public string Price;
    public bool IsShow;
    public bool IsSend;
}
