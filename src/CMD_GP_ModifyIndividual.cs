/// <summary>
/// Registered on SUB_GP_MODIFY_INDIVIDUAL. The client reads no field of it.
/// </summary>
public class CMD_GP_ModifyIndividual : NetCmdBase
{
}
