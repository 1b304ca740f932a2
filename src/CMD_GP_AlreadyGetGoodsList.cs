/// <summary>
/// Registered on SUB_GP_GOODS_GET_LIST. The client reads no field of it.
/// </summary>
public class CMD_GP_AlreadyGetGoodsList : NetCmdBase
{
}
