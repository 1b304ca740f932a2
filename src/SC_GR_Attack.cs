/// <summary>
/// Puffer attack result: RetCode 0 a scored hit, 1 a burst. Registered on SUB_C_OPERATE_FRY.
/// </summary>
public class SC_GR_Attack : NetCmdBase
{
    [TypeInfo(0)]
    public int RetCode;

    [TypeInfo(1)]
    public long CurScore;

    [TypeInfo(2)]
    public long GetScore;

    [TypeInfo(3)]
    public byte PowerValue;
}
