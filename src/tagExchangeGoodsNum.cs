/// <summary>
/// Stock of one exchange entry: Type 1 an item (ID is its CfgID), otherwise goods.
/// </summary>
public class tagExchangeGoodsNum
{
    [TypeInfo(0)]
    public byte Type;

    [TypeInfo(1)]
    public uint ID;

    [TypeInfo(2)]
    public uint Number;
}
