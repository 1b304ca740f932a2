/// <summary>
/// Logs on to a room server. Registered on SUB_GR_LOGON_USERID.
/// </summary>
public class CS_LoginUserID : NetCmdBase
{
    [TypeInfo(0)]
    public uint PlazaVersion;

    [TypeInfo(1)]
    public uint FrameVersion;

    [TypeInfo(2)]
    public uint ProcessVersion;

    [TypeInfo(3)]
    public uint UserID;

    [TypeInfo(4, 33)]
    public string Password;

    [TypeInfo(5, 33)]
    public string LogonCode;

    [TypeInfo(6, 33)]
    public string MachineID;

    [TypeInfo(7)]
    public ushort KindID;
}
