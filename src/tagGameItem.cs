/// <summary>
/// An in-room item count.
/// </summary>
public class tagGameItem
{
    [TypeInfo(0)]
    public uint ItemID;

    [TypeInfo(1)]
    public int Number;
}
