/// <summary>
/// Where a player sits and what they do.
/// </summary>
public class tagUserStatus
{
    [TypeInfo(0)]
    public ushort TableID;

    [TypeInfo(1)]
    public ushort ChairID;

    [TypeInfo(2)]
    public byte UserStatus;
}
