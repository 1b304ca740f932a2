/// <summary>
/// What the gold pig holds now. Registered on SUB_S_GOLD_PIG_VALUE.
/// </summary>
public class SC_GR_GoldPigValue : NetCmdBase
{
    [TypeInfo(0)]
    public int Score;

    [TypeInfo(1)]
    public int Ticket;

    [TypeInfo(2)]
    public int Exp;
}
