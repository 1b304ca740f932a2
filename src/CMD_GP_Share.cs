/// <summary>
/// Registered on SUB_GP_SHARE. The client reads no field of it.
/// </summary>
public class CMD_GP_Share : NetCmdBase
{
}
