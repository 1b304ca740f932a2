/// <summary>
/// Sends a loudspeaker message, using a speaker item. Registered on SUB_GP_USE_TRUMPET.
/// </summary>
public class CMD_GP_UseTrumpet : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public uint ItemID;

    [TypeInfo(2, 32)]
    public string ItemCode;

    [TypeInfo(3, 128)]
    public string Context;

    [TypeInfo(4, 33)]
    public string MachineID;

    [TypeInfo(5, 33)]
    public string LogonCode;
}
