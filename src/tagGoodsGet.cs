/// <summary>
/// A real-goods order; OrderStatus 2 is delivered.
/// </summary>
public class tagGoodsGet
{
    [TypeInfo(0)]
    public uint GoodsID;

    [TypeInfo(1)]
    public byte OrderStatus;

    [TypeInfo(2, 32)]
    public string ExpressCompany;

    [TypeInfo(3, 32)]
    public string OrderNumber;
}
