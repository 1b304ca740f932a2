/// <summary>
/// Signs in for today. Registered on SUB_GP_WEEKSIGN.
/// </summary>
public class CMD_GP_WeekSign : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string szMachineID;

    [TypeInfo(2, 33)]
    public string LogonCode;
}
