/// <summary>
/// Registered on SUB_GP_AWARD_FIRSTCHARGE. The client reads no field of it.
/// </summary>
public class CMD_GP_AwardFirstCharge : NetCmdBase
{
}
