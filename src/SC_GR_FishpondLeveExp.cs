/// <summary>
/// Fish-pond level and experience. Registered on SUB_S_FISHPOND_LEVEL_EXP.
/// </summary>
public class SC_GR_FishpondLeveExp : NetCmdBase
{
    [TypeInfo(0)]
    public ushort Level;

    [TypeInfo(1)]
    public uint Experience;
}
