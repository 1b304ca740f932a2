/// <summary>
/// 大厅里零散的提示状态
/// </summary>
public static class OtherManager
{
    /// <summary>
    /// 充值返利活动进行中时显示入口，由返利查询的回复设置
    /// </summary>
    public static bool IsShowCZFL = false;

    /// <summary>
    /// 鱼乐场红点：进入鱼乐场后清掉
    /// </summary>
    public static bool IsShowTipYYC = true;

    /// <summary>
    /// 活动红点：有可领取的推广奖励时显示
    /// </summary>
    public static bool IsShowTipActivity = false;

    /// <summary>
    /// 兑换时赠送的红包券值，由兑换数量查询的回复设置
    /// </summary>
    public static long TicketGive;
}
