/// <summary>
/// One player's result of a head-to-head match.
/// </summary>
public class tagMatchResult
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public ushort FaceID;

    [TypeInfo(2, 32)]
    public string NickName;

    [TypeInfo(3)]
    public long Score;
}
