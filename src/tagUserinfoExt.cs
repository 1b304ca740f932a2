/// <summary>
/// More about a player entering the room.
/// </summary>
public class tagUserinfoExt
{
    [TypeInfo(0)]
    public uint UserLv;

    [TypeInfo(1)]
    public uint UserExp;

    [TypeInfo(2)]
    public long Score;
}
