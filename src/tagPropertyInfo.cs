/// <summary>
/// A property (prop) sold in a room.
/// </summary>
public class tagPropertyInfo
{
    [TypeInfo(0)]
    public ushort Index;

    [TypeInfo(1)]
    public ushort Discount;

    [TypeInfo(2)]
    public long Gold;
}
