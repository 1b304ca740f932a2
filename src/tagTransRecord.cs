/// <summary>
/// One five-in-a-row game; Type 1 is a win.
/// </summary>
public class tagTransRecord
{
    [TypeInfo(0)]
    public byte Type;

    [TypeInfo(1)]
    public uint GameID;

    [TypeInfo(2, 32)]
    public string NickName;

    [TypeInfo(3)]
    public long Score;

    [TypeInfo(4)]
    public SystemTime RecordTime;
}
