/// <summary>
/// 选择合成次数（每次用 Value0 个碎片）后合成
/// </summary>
public class UI_BagItemcompose : UI_BagItemsell
{
    /// <summary>
    /// Whole compose runs only: 23 pieces at Value0 10 gives 2; Value0 of 0 throws.
    /// </summary>
    protected override int GetMaxCount(BagItemInfo info)
    {
        return (int)info.number / info.item.Value0;
    }

    protected override void OnConfirm()
    {
        BagManager.ItemCompose(mItemInfo, mCount);
    }
}
