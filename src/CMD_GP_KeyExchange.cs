/// <summary>
/// Redeems a gift key. Registered on SUB_GP_KEY_EXCHANGE.
/// </summary>
public class CMD_GP_KeyExchange : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 32)]
    public string Key;

    [TypeInfo(2, 33)]
    public string szMachineID;

    [TypeInfo(3, 33)]
    public string LogonCode;
}
