/// <summary>
/// A player's world-boss gain or cost.
/// </summary>
public class tagUserWBData
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 32)]
    public string NickName;

    [TypeInfo(2)]
    public long Value;
}
