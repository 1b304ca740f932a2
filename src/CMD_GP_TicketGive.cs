/// <summary>
/// Gives exchange goods to another player, found by GameID. Registered on SUB_GP_TICKET_GIVE.
/// </summary>
public class CMD_GP_TicketGive : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public uint GameID;

    [TypeInfo(2)]
    public uint ConfID;

    [TypeInfo(3)]
    public ushort Number;

    [TypeInfo(4, 33)]
    public string szMachineID;

    [TypeInfo(5, 33)]
    public string LogonCode;
}
