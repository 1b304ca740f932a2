/// <summary>
/// The state of one table.
/// </summary>
public class tagTableStatus
{
    [TypeInfo(0)]
    public byte TableLock;

    [TypeInfo(1)]
    public byte PlayStatus;
}
