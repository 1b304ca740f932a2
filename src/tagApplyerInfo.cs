/// <summary>
/// A player asking to be friends.
/// </summary>
public class tagApplyerInfo
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public ushort FaceID;

    [TypeInfo(2, 32)]
    public string NickName;
}
