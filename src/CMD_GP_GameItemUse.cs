/// <summary>
/// Uses a game item: OperType 0 sells, 1 gives it to the player whose GameID is in Para, 2 buys.
/// Registered on SUB_GP_GAME_ITEM_USE.
/// </summary>
public class CMD_GP_GameItemUse : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1)]
    public int OperType;

    [TypeInfo(2)]
    public uint ItemID;

    [TypeInfo(3)]
    public uint ItemNum;

    [TypeInfo(4)]
    public uint Para;

    [TypeInfo(5, 33)]
    public string MachineID;

    [TypeInfo(6, 33)]
    public string LogonCode;
}
