/// <summary>
/// 选择使用数量后批量使用道具
/// </summary>
public class UI_BagMulUser : UI_BagItemsell
{
    /// <summary>
    /// The bound is the count given here, not the stack held.
    /// </summary>
    public void InitData(BagItemInfo info, uint count)
    {
        InitData(info, (int)count);
    }

    protected override void OnConfirm()
    {
        // Sends one use request over HTTP with the chosen count, item id, code and user
        // credentials.
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_ITEM_USE, new CMD_GP_ItemUse()
        {
            ItemNum = (uint)mCount,
            ItemID = mItemInfo.itemId,
            ItemCode = mItemInfo.mItemCode,
            UserID = UserManager.UserID,
            MachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode,
        });
    }
}
