/// <summary>
/// Sells a bag item, named by its ItemCode. Registered on SUB_GP_ITEM_SELL.
/// </summary>
public class CMD_GP_ItemSell : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public uint ItemID;

    [TypeInfo(2, 32)]
    public string ItemCode;

    [TypeInfo(3)]
    public uint ItemNum;

    [TypeInfo(4, 33)]
    public string MachineID;

    [TypeInfo(5, 33)]
    public string LogonCode;
}
