/// <summary>
/// Registered on SUB_S_CATCH_MASKKING_LKPY. The client reads no field of it.
/// </summary>
public class CMD_S_CatchMaskKing_lkpy : NetCmdBase
{
}
