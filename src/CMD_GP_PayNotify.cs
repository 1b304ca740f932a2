/// <summary>
/// Tells the lobby that an order was paid. Registered on SUB_GP_PAY_NOTIFY.
/// </summary>
public class CMD_GP_PayNotify : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 64)]
    public string TransactionID;

    [TypeInfo(2, 33)]
    public string szMachineID;

    [TypeInfo(3, 33)]
    public string LogonCode;
}
