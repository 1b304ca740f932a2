/*
 * Keeps the client side of payment: the order last started, orders paid but not yet confirmed by
 * the server, and one pending credit message, plus a request for an SMS verification code.
 * AddFinishOrder records an order and reports it to the server; RemoveOrder drops it once
 * confirmed. ShowPayTip shows the waiting message.
 */
using System.Collections.Generic;

/// <summary>
/// 支付订单和短信验证码
/// </summary>
public static class PayManager
{
    /// <summary>
    /// 最近一次发起支付的订单号，SDKMgr.StartPay 设置
    /// </summary>
    public static string mPreOrder;

    /// <summary>
    /// 客户端已支付、等服务器确认的订单；服务器确认后删掉
    /// </summary>
    public static List<string> mFinishOrders = new List<string>();

    /// <summary>
    /// 充值到账后要给玩家看的提示，ShowPayTip 显示后清空
    /// </summary>
    public static string mPayTip;

    /// <summary>
    /// 向短信服务（GameConfig.SmsURL）请求给 phone 发验证码。call(true) 表示已发送
    /// </summary>
    public static void GetPhoneCode(string phone, System.Action<bool> call)
    {
        // The SMS service gets the phone and a fixed "verify" type as JSON fields.
        Dictionary<string, string> fields = new Dictionary<string, string>();
        fields["phone"] = phone;
        fields["type"] = "verify";
        GameUtils.PostJson(GameConfig.SmsURL, fields, (code, body) =>
        {
            // Only HTTP 200 counts as sent and the body is not read, so a 500, for example, shows
            // the failure hint and calls call(false).
            bool is_sent = code == 200;
            Tools.MessageHint(is_sent ? "验证码已发送" : "验证码发送失败，请稍后再试");
            call(is_sent);
        });
    }

    /// <summary>
    /// 记下已支付的订单并通知服务器，服务器据此发货
    /// </summary>
    public static void AddFinishOrder(string order)
    {
        // A repeated order is stored once, but the notify is still sent on every call.
        if (!mFinishOrders.Contains(order))
        {
            mFinishOrders.Add(order);
        }
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_PAY_NOTIFY, new CMD_GP_PayNotify()
        {
            UserID = UserManager.UserID,
            TransactionID = order,
            szMachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode,
        });
    }

    /// <summary>
    /// 服务器确认订单后删掉它
    /// </summary>
    public static void RemoveOrder(string order)
    {
        mFinishOrders.Remove(order);
    }

    /// <summary>
    /// 显示等待中的充值到账提示
    /// </summary>
    public static void ShowPayTip()
    {
        if (!string.IsNullOrEmpty(mPayTip))
        {
            // Clearing before the box opens means each tip that is set is shown once.
            string tip = mPayTip;
            mPayTip = null;
            Tools.MessageBox(tip);
        }
    }
}
