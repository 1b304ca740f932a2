/// <summary>
/// One past exchange; Status 0 pending, 1 sent.
/// </summary>
public class tagExchangeRecord
{
    [TypeInfo(0)]
    public uint ID;

    [TypeInfo(1)]
    public byte Type;

    [TypeInfo(2)]
    public uint Number;

    [TypeInfo(3)]
    public uint RecordTime;

    [TypeInfo(4)]
    public byte Status;

    [TypeInfo(5, 32)]
    public string Accounts;
}
