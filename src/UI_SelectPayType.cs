/*
 * Lets the player pick WeChat or Alipay for the PayItem given to InitData, then starts the SDK
 * payment. OnNodeLoad shows each button according to a bit in GameConfig.PayOP. Pay calls
 * SDKMgr.StartPay and handles the result code inside a delegate passed to
 * TimeManager.AddCallThread. On success it records the pending order, closes itself and the
 * optional caller layer, and raises Hall_PayFinsih.
 */
using UnityEngine;

//支付选择界面
public class UI_SelectPayType : UILayer 
{
    public UIGrid mGridPay;
    public GameObject mBtnWx;
    public GameObject mBtnAlipay;

    public UILayer ui;
    public PayItem msg_pay;

    /// <summary>
    /// Must run before a pay button is pressed, since Pay reads msg_pay; ui is an optional layer
    /// that is closed together with this one after a successful payment.
    /// </summary>
    public void InitData(PayItem item, UILayer ui = null)
    {
        this.msg_pay = item;
        this.ui = ui;
    }

    public override void OnNodeLoad()
    {
        if(!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one * 1.5f;
        }
        // Bit 1 enables WeChat and bit 2 Alipay: PayOP 3 shows both, PayOP 2 only Alipay. The grid
        // is repositioned afterwards so the remaining buttons are laid out again.
        mBtnWx.SetActive((GameConfig.PayOP & 1) > 0);
        mBtnAlipay.SetActive((GameConfig.PayOP & 2) > 0);
        mGridPay.Reposition();
    }

    public override void OnEnter()
    {
  
    }

    public override void OnExit()
    {

    }

    void Pay(PlatormEnum platorm)
    {
        MainEntrace.Instance.ShowLoad("支付中...", 5f);
        SingleTon<SDKMgr>.Instance.StartPay(errr_code =>
        {
            TimeManager.AddCallThread(new VoidDelegate(() =>
            {
                MainEntrace.Instance.HideLoad();
                LogMgr.LogError("pay_result_code:" + errr_code.ToString());
                // Code 0 is success and -1 is a user cancel; any other code is only logged above.
                if(errr_code == 0)
                {
                    MainEntrace.Instance.ShowLoad("支付确认中...", 5f);
                    PayManager.AddFinishOrder(PayManager.mPreOrder);
                    Close();
                    if(ui != null)
                    {
                        ui.Close();
                    }
                    // Items with UseType 2 have their CardTypeID added to
                    // ShopManager.mNovicePayList.
                    if(msg_pay.UseType == 2)
                    {
                        ShopManager.mNovicePayList.Add(msg_pay.CardTypeID);
                    }
                    EventManager.Notifiy(GameEvent.Hall_PayFinsih, msg_pay);
                }
                else if(errr_code == -1)
                {
                    LogMgr.Log("用户取消支付");
                }
            }));
        }, msg_pay, UserManager.Accounts, platorm);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_wechat":
                Pay(PlatormEnum.WeChat);
                break;
            case "btn_alipay":
                Pay(PlatormEnum.Alipay);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch(name)
        {
            case "grid_pay":
                mGridPay = tf.GetComponent<UIGrid>();
                break;
            case "btn_wechat":
                mBtnWx = tf.gameObject;
                break;
            case "btn_alipay":
                mBtnAlipay = tf.gameObject;
                break;
        }
    }
}
