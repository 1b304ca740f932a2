/*
 * Confirmation window for extracting a fry. InitData shows the fry's localized name and its
 * FeedExchange amount. OK shows a loading hint and sends an operate request with OperType 2 and
 * the fry's UniqueCode. A handler registered in OnNodeLoad and removed in OnExit hides the loading
 * hint, and closes the window when the reply carries RetCode 0.
 */
using SGProto;

public class UI_YYC_TiLian : UILayer
{
    public UILabel mLbName;

    public UILabel mLbCount;

    public YYCFryInfo info;

    public void InitData(YYCFryInfo info)
    {
        this.info = info;
        this.mLbName.text = StringTable.GetString(this.info.vo_fry.Name);
        // Shown as x followed by FeedExchange; for example, 30 shows as x30.
        mLbCount.text = string.Format("x{0}", this.info.vo_fry.FeedExchange);
    }
    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_C_MONTH_CARD_AWARD:
                Tools.HideLoad();
                SC_GR_OperateFry msg_award = pack.ToObj<SC_GR_OperateFry>();
                // A non-zero RetCode leaves the window open, with the loading hint already hidden.
                if (msg_award.RetCode == 0)
                {
                    Close();
                }
                break;
        }
    }

    public override void OnNodeLoad()
    {
        if(!GameConfig.IsUI720)
        {
            this.transform.localScale = UnityEngine.Vector3.one * 1.5f;
        }
        NetEventManager.RegisterEvent(NetCmdType.SUB_C_MONTH_CARD_AWARD, OnNetHandle);
    }

    public override void OnEnter() { }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_C_MONTH_CARD_AWARD, OnNetHandle);
    }

    public override void OnButtonClick(UnityEngine.GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
            // Close and cancel share one branch, so both just close without sending anything.
            case "btn_cancel":
                Close();
                break;
            case "btn_ok":
                Tools.ShowLoad("提炼中...");
                CS_GR_OperateFry request = new CS_GR_OperateFry();
                request.UniqueCode = info.msg_fry.UniqueCode;
                request.OperType = 2;
                NetClient.Send(NetCmdType.SUB_C_OPERATE_FRY, request);
                break;
        }
    }

    public override void OnNodeAsset(string name, UnityEngine.Transform tf)
    {
        switch(name)
        {
            case "lb_name":
                this.mLbName = tf.GetComponent<UILabel>();
                break;
            case "lb_ex_count":
                this.mLbCount = tf.GetComponent<UILabel>();
                break;
        }
    }
}
