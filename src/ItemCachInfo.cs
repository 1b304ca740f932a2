/// <summary>
/// 关于道具
/// </summary>
public class ItemCachInfo
{
    /// <summary>
    /// Cached state for one item, identified by its config ID.
    /// </summary>
    public uint itemCfgID;
    public int Count;
    public int ItemUseTime;
    public float ItemIncTick;
}
