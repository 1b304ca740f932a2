/// <summary>
/// Registered on SUB_GP_ADD_SPREADER. The client reads no field of it.
/// </summary>
public class CMD_GP_AddSpreaderRet : NetCmdBase
{
}
