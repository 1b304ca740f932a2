/// <summary>
/// One reward entry of the fish pond: count of an item, or count of a fry.
/// </summary>
public class YYC_AwardInfo
{
    public ItemsVo vo_item;
    public YYC_FryVo vo_fry;
    public int count;
}
