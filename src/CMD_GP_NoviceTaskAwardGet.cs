/// <summary>
/// Claims a novice task award. Registered on SUB_GP_NOVICE_TASK_AWARD.
/// </summary>
public class CMD_GP_NoviceTaskAwardGet : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public uint TaskID;

    [TypeInfo(2, 33)]
    public string szMachineID;

    [TypeInfo(3, 33)]
    public string LogonCode;
}
