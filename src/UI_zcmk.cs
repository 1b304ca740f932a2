/*
 * Month-card window: InitData shows the days left until LuckyCardEndTime, and the buy button opens
 * the pay-type selection for pay item 7, passing this window along.
 */
using UnityEngine;

/// <summary>
/// 招财猫卡：显示剩余天数，购买（续费）走充值项 7
/// </summary>
public class UI_zcmk : UILayer
{
    public UILabel mLbDay;

    public void InitData(CMD_GP_MonthCardRet ret)
    {
        uint now = TimeManager.LocalTime;
        // The subtraction runs only when the end is later than now, so the uint value cannot wrap;
        // 90000 seconds left gives (90000 + 86399) / 86400 = 2 days.
        if (ret.LuckyCardEndTime > now)
        {
            // 不足一天按一天算
            mLbDay.text = string.Format("剩余{0}天", (ret.LuckyCardEndTime - now + 86399) / 86400);
        }
        else
        {
            mLbDay.text = "未开通";
        }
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
                UI.EnterUI<UI_SelectPayType>(GameEnum.All).InitData(ShopManager.GetPayItem(7), this);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_day":
                mLbDay = tf.GetComponent<UILabel>();
                break;
        }
    }
}
