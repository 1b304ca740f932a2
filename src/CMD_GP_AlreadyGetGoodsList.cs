/// <summary>
/// Asks for the player's prize orders (reply CMD_GP_GetGoodsList_Ret). Registered on
/// SUB_GP_GOODS_GET_LIST.
/// </summary>
public class CMD_GP_AlreadyGetGoodsList : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string MachineID;

    [TypeInfo(2, 33)]
    public string LogonCode;
}
