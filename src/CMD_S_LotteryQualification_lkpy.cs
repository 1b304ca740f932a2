/// <summary>
/// Registered on SUB_S_LOTTERY_QUALIFICATION_LKPY. The client reads no field of it.
/// </summary>
public class CMD_S_LotteryQualification_lkpy : NetCmdBase
{
}
