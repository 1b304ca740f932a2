/// <summary>
/// The fish pond reached a new level. Registered on SUB_S_FISHPOND_UPGRADE.
/// </summary>
public class SC_GR_FishpondUpgrade : NetCmdBase
{
    [TypeInfo(0)]
    public ushort Level;
}
