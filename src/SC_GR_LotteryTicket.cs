/// <summary>
/// Registered on SUB_S_LOTTERY_TICKET. The client reads no field of it.
/// </summary>
public class SC_GR_LotteryTicket : NetCmdBase
{
}
