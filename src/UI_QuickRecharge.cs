/*
 * Offers one recommended payment item with a tip and a price. Buying closes the window that asked
 * for the recharge, if any, and opens the payment type picker with this window passed along.
 */
using UnityEngine;

/// <summary>
/// 快捷充值：推荐一个充值项，购买时关掉请求充值的窗口 ui（可为 null）并打开支付方式选择
/// </summary>
public class UI_QuickRecharge : UILayer
{
    public UILabel mLbTip;
    public UILabel mLbPrice;

    PayItem msg_pay;
    UILayer ui;

    /// <summary>
    /// type 2：为解锁会员炮台而充值，提示写会员等级；其他：提示写金币
    /// </summary>
    public void InitData(int type, PayItem pay, UILayer ui)
    {
        msg_pay = pay;
        this.ui = ui;
        if (type == 2)
        {
            // The member name is read by MemberOrder from ConstValue.VIPName, so MemberOrder must
            // be a valid index there.
            mLbTip.text = string.Format("充值即可成为{0}会员，解锁该炮台", ConstValue.VIPName[pay.MemberOrder]);
        }
        else
        {
            mLbTip.text = string.Format("充值即可获得{0}金币", Tools.ToStr(pay.Score));
        }
        // The price shows at most two decimals with trailing zeros dropped: 30 shows as 30元 and
        // 6.5 as 6.5元.
        mLbPrice.text = string.Format("{0:0.##}元", pay.Price);
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_buy":
                if (ui != null)
                {
                    ui.Close();
                }
                // This window is not closed here; it goes to the payment picker along with the
                // item.
                UI.EnterUI<UI_SelectPayType>(GameEnum.All).InitData(msg_pay, this);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_tip":
                mLbTip = tf.GetComponent<UILabel>();
                break;
            case "lb_price":
                mLbPrice = tf.GetComponent<UILabel>();
                break;
        }
    }
}
