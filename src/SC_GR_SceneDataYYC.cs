/// <summary>
/// The fish pond as the player left it, sent when the pond is entered. Registered on SUB_C_CLOCK.
/// </summary>
public class SC_GR_SceneDataYYC : NetCmdBase
{
    [TypeInfo(0)]
    public ushort Level;

    [TypeInfo(1)]
    public uint Experience;

    [TypeInfo(2)]
    public uint MonthCardEndTime;

    [TypeInfo(3)]
    public uint MonthCardAwardTime;

    [TypeInfo(4)]
    public int CollectScore;

    [TypeInfo(5)]
    public int CollectTicket;

    [TypeInfo(6)]
    public int CollectExp;

    [TypeInfo(7)]
    public int CollectMax;

    [TypeInfo(8, 65535)]
    public tagFryInfo[] FryList;
}
