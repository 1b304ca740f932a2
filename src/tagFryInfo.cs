/// <summary>
/// One fry of the fish pond. Work 1 means stocked since WorkTime (unix seconds).
/// </summary>
public class tagFryInfo
{
    [TypeInfo(0)]
    public long UniqueCode;

    [TypeInfo(1)]
    public uint ConfID;

    [TypeInfo(2)]
    public int Healthy;

    [TypeInfo(3)]
    public byte Work;

    [TypeInfo(4)]
    public uint WorkTime;
}
