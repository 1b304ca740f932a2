/// <summary>
/// Claims a recharge-rebate task award. Registered on SUB_GP_REBATE_AWARD.
/// </summary>
public class CMD_GP_RebateAwardReq : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public int TaskID;

    [TypeInfo(2, 33)]
    public string szMachineID;

    [TypeInfo(3, 33)]
    public string LogonCode;
}
