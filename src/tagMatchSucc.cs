/// <summary>
/// A player of a head-to-head match that was just made.
/// </summary>
public class tagMatchSucc
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public ushort FaceID;

    [TypeInfo(2, 32)]
    public string NickName;

    [TypeInfo(3)]
    public uint PlayCount;

    [TypeInfo(4)]
    public uint WinCount;
}
