/// <summary>
/// Asks for the bag (reply CMD_UserBagInfo). Registered on SUB_GP_QUERY_BAG_INFO.
/// </summary>
public class CMD_GP_QueryBagInfo : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string MachineID;

    [TypeInfo(2, 33)]
    public string LogonCode;
}
