/*
 * Keeps the shop data of the logged-in account: the pay items, which payment buttons to show, and
 * the novice pack's deadline and bought packs. SetPayInfo and SetNovicePay replace this state from
 * server packs and then raise a hall event so the shop screens redraw. The getters read the same
 * static fields, so until those packs arrive they give empty lists, null items or a hidden novice
 * pack. Clear resets everything on logout.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 商城的充值列表和新手礼包状态
/// </summary>
public static class ShopManager
{
    /// <summary>
    /// 服务器下发的全部充值项
    /// </summary>
    public static List<PayItem> mPayList = new List<PayItem>();

    /// <summary>
    /// 已买过的新手礼包 CardTypeID
    /// </summary>
    public static List<int> mNovicePayList = new List<int>();

    /// <summary>
    /// 新手礼包的截止时间
    /// </summary>
    public static DateTime mNoviceStopTime = DateTime.MinValue;

    /// <summary>
    /// 本次登录是否已把新手礼包放进进入大厅后的弹窗队列
    /// </summary>
    public static bool __init_tick = false;

    public static bool IsShowNovicePay
    {
        // The deadline starts at DateTime.MinValue, so the novice pack shows only after
        // SetNovicePay sets a later time.
        get { return TimeManager.Now < mNoviceStopTime; }
    }

    public static List<PayItem> GetPayList()
    {
        return mPayList;
    }

    /// <summary>
    /// 第一个 UseType 为 use_type 的充值项（2 新手礼包，5 鱼乐场培养礼包，6 鱼乐场月卡，7 月卡），没有时为 null
    /// </summary>
    public static PayItem GetPayItem(int use_type)
    {
        return mPayList.Find(item => item.UseType == use_type);
    }

    /// <summary>
    /// 能让会员等级达到 vip 的充值项里最便宜的一个，没有时为 null
    /// </summary>
    public static PayItem GetPayByVIP(int vip)
    {
        // Keeps the cheapest item whose MemberOrder reaches vip. With prices 30 then 12, both
        // reaching level 3, the result is 12; on equal prices the earlier item stays, since the
        // comparison is strict.
        PayItem best = null;
        foreach (PayItem item in mPayList)
        {
            if (item.MemberOrder >= vip && (best == null || item.Price < best.Price))
            {
                best = item;
            }
        }
        return best;
    }

    /// <summary>
    /// 新手礼包剩余时间，形如 01:02:03；已结束时为空串
    /// </summary>
    public static string GetDownTimeStr()
    {
        TimeSpan ts = mNoviceStopTime - TimeManager.Now;
        if (ts.TotalSeconds <= 0)
        {
            return string.Empty;
        }
        // TotalHours keeps hours past a day from wrapping: 26 hours 5 minutes gives 26:05:00.
        return string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
    }

    public static void SetPayInfo(CMD_GP_PayInfo cmd)
    {
        mPayList.Clear();
        mPayList.AddRange(cmd.PayItems);
        // 服务器开着的支付方式决定选择支付界面显示哪些按钮
        GameConfig.PayOP = (IsAvailable(cmd.WechatAvailable) ? (int)PlatormEnum.WeChat : 0) | (IsAvailable(cmd.ZhifubaoAvailable) ? (int)PlatormEnum.Alipay : 0);
        EventManager.Notifiy(GameEvent.Hall_PayUpdate);
    }

    static bool IsAvailable(byte[] flags)
    {
        return flags != null && Array.Exists(flags, flag => flag != 0);
    }

    /// <summary>
    /// LeftTime 是剩余秒数，PayList 是已买过的礼包
    /// </summary>
    public static void SetNovicePay(CMD_GP_NovicePayRet cmd)
    {
        mNoviceStopTime = TimeManager.Now.AddSeconds(cmd.LeftTime);
        mNovicePayList.Clear();
        mNovicePayList.AddRange(cmd.PayList);
        EventManager.Notifiy(GameEvent.Hall_NovicePayRefersh);
    }

    /// <summary>
    /// 退出登录时清掉上一个帐号的数据
    /// </summary>
    public static void Clear()
    {
        mPayList.Clear();
        mNovicePayList.Clear();
        mNoviceStopTime = DateTime.MinValue;
        __init_tick = false;
    }
}
