/// <summary>
/// Sets the bank password of a phone account with an SMS code. Registered on
/// SUB_GP_MOBILE_MODIFY_INSURE_PASS.
/// </summary>
public class CMD_GP_MobileModifyInsurePassReq : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string Password;

    [TypeInfo(2, 7)]
    public string VerifyCode;

    [TypeInfo(3, 33)]
    public string MachineID;

    [TypeInfo(4, 33)]
    public string LogonCode;
}
