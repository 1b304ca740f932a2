/// <summary>
/// Stands up; ForceLeave 1 leaves even during a game. Registered on SUB_GR_USER_STANDUP.
/// </summary>
public class CS_UserStandUp : NetCmdBase
{
    [TypeInfo(0)]
    public ushort TableID;

    [TypeInfo(1)]
    public ushort ChairID;

    [TypeInfo(2)]
    public byte ForceLeave;
}
