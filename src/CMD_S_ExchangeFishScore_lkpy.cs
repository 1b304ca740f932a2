/// <summary>
/// Registered on SUB_C_SET_LAUNCHER. The client reads no field of it.
/// </summary>
public class CMD_S_ExchangeFishScore_lkpy : NetCmdBase
{
}
