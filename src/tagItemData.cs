/// <summary>
/// An item count of the fishing room.
/// </summary>
public class tagItemData
{
    [TypeInfo(0)]
    public uint ItemCfgID;

    [TypeInfo(1)]
    public int ItemCount;
}
