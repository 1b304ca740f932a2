/// <summary>
/// The room server's name for CMD_GP_FirstChargeAward. Registered on SUB_GR_USER_FIRSTCHARGEAWARD;
/// it has the same layout.
/// </summary>
public class CMD_GR_FirstChargeAward : CMD_GP_FirstChargeAward
{
}
