/// <summary>
/// One bag entry: the item's config, its id, count and code, a state and the expiry time (unix
/// seconds; 0 never expires).
/// </summary>
public class BagItemInfo
{
    public ItemsVo item;
    public uint itemId;
    public uint number;
    public string mItemCode;
    public int state;
    public uint deadTime;
}
