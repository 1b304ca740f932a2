/// <summary>
/// A bag item; DeadTime (unix seconds) is when it expires, 0 never.
/// </summary>
public class tagItem
{
    [TypeInfo(0)]
    public uint ItemID;

    [TypeInfo(1, 32)]
    public string ItemCode;

    [TypeInfo(2)]
    public uint Number;

    [TypeInfo(3)]
    public uint DeadTime;
}
