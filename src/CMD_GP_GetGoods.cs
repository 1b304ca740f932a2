/// <summary>
/// Asks for a real-goods item to be sent to an address. Registered on SUB_GP_GET_GOODS.
/// </summary>
public class CMD_GP_GetGoods : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public uint GoodsID;

    [TypeInfo(2, 32)]
    public string UserName;

    [TypeInfo(3, 12)]
    public string Mobile;

    [TypeInfo(4, 128)]
    public string Address;

    [TypeInfo(5, 33)]
    public string MachineID;

    [TypeInfo(6, 33)]
    public string LogonCode;
}
