/// <summary>
/// Sits down; 65535 for table and chair lets the server choose. Registered on SUB_GR_USER_SITDOWN.
/// </summary>
public class CS_UserSitDown : NetCmdBase
{
    [TypeInfo(0)]
    public ushort TableID;

    [TypeInfo(1)]
    public ushort ChairID;

    [TypeInfo(2, 33)]
    public string Password;
}
