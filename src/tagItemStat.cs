/// <summary>
/// An item count won in the fishing room.
/// </summary>
public class tagItemStat
{
    [TypeInfo(0)]
    public uint ItemCfgID;

    [TypeInfo(1)]
    public int ItemCount;
}
