/// <summary>
/// Asks for the month-card state. Registered on SUB_GP_QUERY_MONTH_CARD.
/// </summary>
public class CMD_GP_MonthCardReq : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string szMachineID;

    [TypeInfo(2, 33)]
    public string LogonCode;
}
