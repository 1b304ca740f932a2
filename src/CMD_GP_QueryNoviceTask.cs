/// <summary>
/// Asks for the novice tasks. Registered on SUB_GP_QUERY_NOVICE_TASK.
/// </summary>
public class CMD_GP_QueryNoviceTask : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string szMachineID;

    [TypeInfo(2, 33)]
    public string LogonCode;
}
