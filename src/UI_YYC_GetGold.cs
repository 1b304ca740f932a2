/*
 * Shows the gold, tickets and experience waiting in the gold pig and sends a collect request on
 * demand. The labels refresh whenever the gold pig change event fires, through a listener added on
 * load and removed on exit.
 */
using UnityEngine;

/// <summary>
/// 金猪：攒下的金币、红包券和经验，领取后由 YYCNetHandler 弹出奖励
/// </summary>
public class UI_YYC_GetGold : UILayer
{
    public UILabel mLbGold;
    public UILabel mLbTicket;
    public UILabel mLbExp;

    public void InitData()
    {
        mLbGold.text = YYCGameManager.CollectScore.ToString();
        // Tickets are formatted by UserManager.ToTicketStr, not shown as a raw number.
        mLbTicket.text = UserManager.ToTicketStr(YYCGameManager.CollectTicket);
        mLbExp.text = YYCGameManager.CollectExp.ToString();
    }

    void OnEventHandle(GameEvent type, object obj)
    {
        InitData();
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        EventManager.RegisterEvent(GameEvent.YYC_GoldPigChange, OnEventHandle);
    }

    public override void OnExit()
    {
        EventManager.UnRegisterEvent(GameEvent.YYC_GoldPigChange, OnEventHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_get":
                // Experience alone does not allow collecting; gold or tickets must be above zero.
                if (YYCGameManager.CollectScore > 0 || YYCGameManager.CollectTicket > 0)
                {
                    NetClient.Send(NetCmdType.SUB_C_GOLD_PIG, new CS_GR_GoldPig());
                    // The window closes right after sending, before any reply.
                    Close();
                }
                else
                {
                    // Nothing is sent while both amounts are zero.
                    Tools.MessageHint("暂无可领取的收益");
                }
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_gold":
                mLbGold = tf.GetComponent<UILabel>();
                break;
            case "lb_ticket":
                mLbTicket = tf.GetComponent<UILabel>();
                break;
            case "lb_exp":
                mLbExp = tf.GetComponent<UILabel>();
                break;
        }
    }
}
