/// <summary>
/// The game rooms, in slot order. Registered on SUB_GP_LIST_SERVER.
/// </summary>
public class CMD_GP_ServerList : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagGameServer[] ServerList;
}
