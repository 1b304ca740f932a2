/// <summary>
/// The puffer attack items and their prices, pairwise. Registered on SUB_C_INCOME_REPORT.
/// </summary>
public class SC_GR_ConfigData : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public uint[] ItemID;

    [TypeInfo(1, 65535)]
    public long[] ItemPrice;
}
