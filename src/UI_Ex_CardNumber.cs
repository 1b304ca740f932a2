/*
 * Asks for an account name for a goods exchange chosen in UI_Ex_Amount, then sends the exchange
 * request with that account. InitData stores the goods config and count and shows them as the name
 * followed by "x" and the count. The ok button runs Exchange, which checks the input length before
 * sending. No network reply is handled here; the window closes as soon as the request is sent.
 */
using UnityEngine;
/// <summary>
/// 兑换淘宝卡
/// </summary>
public class UI_Ex_CardNumber : UILayer
{
	public UILabel mLbName;
    public UIInput mInputVal;

    //兑换数据
    ExchangeGoodsVo db_item;

    int mCount;
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitData(ExchangeGoodsVo ex,int count)
    {
        db_item = ex;
        mCount = count;
        // For example, a count of 2 shows the goods name followed by " x2".
        mLbName.text = string.Format("{0} x{1}", db_item.Name, count);
    }

    #region MonoBehaviour API

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
            transform.localScale = Vector3.one * 1.5f;
    }

    public override void OnEnter()
    {

    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void OnExit()
    {

    }

    /// <summary>
    /// 发送兑换
    /// </summary>
    public void Exchange()
    {
        string val = mInputVal.value;
        if (string.IsNullOrEmpty(val))
        {
            Tools.MessageBox("请输入您的淘宝帐号！");
        }
        else
        {
            // Length is measured by Tools.GetStrByteLen rather than by character count and must be
            // from 5 to 25; a value out of range shows a message and keeps the window open.
            int clen=Tools.GetStrByteLen(val);
            if(clen<5||clen>25)
                Tools.MessageBox("请输入正确的淘宝帐号！");
            else
            {
                string machine = GameUtils.GetMachineID();
                SingleTon<HttpServer>.Instance.Send<CMD_GP_ExchangeEx>(NetCmdType.SUB_GP_EXCHANGE_EX, new CMD_GP_ExchangeEx()
                {
                    UserID = UserManager.UserID,
                    ConfigID = (uint)db_item.ID,
                    Number = (uint)mCount,
                    szAccounts = mInputVal.value,
                    szMachineID = machine,
                    LogonCode = UserManager.LogonCode
                });
                // Closes without waiting; the SUB_GP_EXCHANGE_EX reply goes to handlers registered
                // for it, such as the one in UI_Ex_Amount.
                Close();
            }
        }
        
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_ok":
                Exchange();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_tick":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "input_val":
                mInputVal = tf.GetComponent<UIInput>();
                break;
        }
    }
    #endregion
}
