/*
 * Redeems a typed code. OnNodeLoad scales the layer and registers a handler for
 * SUB_GP_KEY_EXCHANGE, and OnExit removes it. btn_ok checks that the input is not empty, shows a
 * loading overlay for up to 10 seconds, and sends the code with the user's ID, machine ID and
 * logon code. The reply only hides the overlay.
 */
using UnityEngine;
// (cdkey 兑换)
public class UI_Exchangegift : UILayer
{
    public UIInput mInputCDKEY;

    public UI_Exchangegift()
    {
    }

    /// <summary>
    /// The reply's contents are not read here; receiving it only ends the loading overlay.
    /// </summary>
    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_KEY_EXCHANGE: //活动码兑换
                Tools.HideLoad();
                break;
        }
    }

    #region 重写

    public override void OnNodeLoad()
    {
        GameConfig.UpdateScale(mTf);

        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_KEY_EXCHANGE, OnNetHandle); //活动码兑换
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_KEY_EXCHANGE, OnNetHandle); //活动码兑换
    }


    /// <summary>
    /// An empty input gets a hint and nothing is sent, so no overlay is left waiting for a reply.
    /// </summary>
    private void UserCDKEY()
    {
        string code = mInputCDKEY.value;
        if (string.IsNullOrEmpty(code))
        {
            Tools.MessageHint("请输入兑换码");
            return;
        }

        Tools.ShowLoad("兑换中...", 10f);
        SingleTon<HttpServer>.Instance.Send<CMD_GP_KeyExchange>(NetCmdType.SUB_GP_KEY_EXCHANGE, new CMD_GP_KeyExchange()
        {
            UserID = UserManager.UserID,
            Key = code,
            szMachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode,
        });
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_ok":
                UserCDKEY();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "input_cdkey":
                mInputCDKEY = tf.GetComponent<UIInput>();
                break;
        }
    }
    #endregion
}
