/// <summary>
/// Asks for the recharge-rebate state. Registered on SUB_GP_QUERY_REBATE.
/// </summary>
public class CMD_GP_RebateReq : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string szMachineID;

    [TypeInfo(2, 33)]
    public string LogonCode;
}
