/// <summary>
/// Compose result: the fry used up and the fry made. Registered on SUB_C_GOLD_PIG.
/// </summary>
public class SC_GR_ComposeFry : NetCmdBase
{
    [TypeInfo(0)]
    public int RetCode;

    [TypeInfo(1, 65535)]
    public long[] FryUniqueIDList;

    [TypeInfo(2)]
    public tagFryInfo FryInfo;
}
