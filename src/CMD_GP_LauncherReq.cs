/// <summary>
/// Asks for the cannons the player owns for a time. Registered on SUB_GP_QUERY_LAUNCHER.
/// </summary>
public class CMD_GP_LauncherReq : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string szMachineID;

    [TypeInfo(2, 33)]
    public string LogonCode;
}
