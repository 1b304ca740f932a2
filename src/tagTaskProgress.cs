/// <summary>
/// Progress of one task; State 1 is claimed.
/// </summary>
public class tagTaskProgress
{
    [TypeInfo(0)]
    public uint TaskID;

    [TypeInfo(1)]
    public int Progress;

    [TypeInfo(2)]
    public int State;
}
