/*
 * Collects a delivery address, recipient name and phone number for one item and sends them to the
 * server as a goods-claim request. The caller passes the item in through InitData. OnNodeAsset
 * binds the three inputs by node name, and the yes button runs SendMyInfo, which checks the fields
 * before posting. OnNodeLoad subscribes OnNetHandle to the claim reply and OnExit removes it, so
 * the window closes itself only when the server reports success.
 */
using UnityEngine;

/// <summary>
/// @brief UI_ExChangeAddress.cs
/// @detail 收件人信息
/// </summary>
public class UI_ExChangeAddress : UILayer
{
    public UIInput mAddress;
    public UIInput mName;
    public UIInput mPhone;

    //要领取的物品
    public ItemsVo vo;

    /// <summary>
    /// 初始化领取的物品表
    /// </summary>
    /// <param name="vo"></param>
    public void InitData(ItemsVo vo)
    {
        // Must run before the yes button is pressed, since SendMyInfo reads vo.Value0 as the goods
        // ID.
        this.vo = vo;
    }


    /// <summary>
    /// 发送收件人信息
    /// </summary>
    void SendMyInfo()
    {
        //检测数据是否完整
        if (string.IsNullOrEmpty(mAddress.value) ||
            string.IsNullOrEmpty(mName.value ) ||
            string.IsNullOrEmpty(mPhone.value)        )
        {
            // Any empty field stops here with a message box and nothing is sent; text made only of
            // spaces still counts as filled.
            MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("请填写正确的个人信息", 0.0f);
            return;
        }
        string errer = null;
        // The error text that UserManager.CheckPhone returns is not shown; a failed check gives
        // this fixed message instead.
        if (!UserManager.CheckPhone(mPhone.value, out errer))
        {
            MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("请输入正确的手机号码", 0.0f);


            return;
        }

        CMD_GP_GetGoods netCmdPack_GP_GetGoods = new CMD_GP_GetGoods();
        netCmdPack_GP_GetGoods.UserID = UserManager.UserID;
        // The item's Value0 becomes the goods ID, cast to uint.
        netCmdPack_GP_GetGoods.GoodsID = (uint)this.vo.Value0;
        netCmdPack_GP_GetGoods.MachineID = GameUtils.GetMachineID();
        netCmdPack_GP_GetGoods.LogonCode = UserManager.LogonCode;
        netCmdPack_GP_GetGoods.Address = this.mAddress.value;
        netCmdPack_GP_GetGoods.UserName = this.mName.value;
        netCmdPack_GP_GetGoods.Mobile = this.mPhone.value;
        SingleTon<HttpServer>.Instance.Send<CMD_GP_GetGoods>(NetCmdType.SUB_GP_GET_GOODS, netCmdPack_GP_GetGoods);
    }

    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            
            case NetCmdType.SUB_GP_GOODS_GET_RET:
                {
                    CMD_GP_GetGoods_Ret goods_Ret = pack.ToObj<CMD_GP_GetGoods_Ret>();
                    // Only ResultCode 0 closes the window; any other code leaves it open with the
                    // entered values kept.
                    if (goods_Ret.ResultCode == 0)
                    {
                        Close();
                    }
                }
                break;
        }
    }

    #region MonoBehaviour API
    public override void OnNodeLoad()
    {
        if(!GameConfig.IsUI720)
            mTf.localScale=Vector3.one * 1.5f;
        // Added here and removed in OnExit so the handler is not called after the window is gone.
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_GOODS_GET_RET, OnNetHandle);
    }

    public override void OnEnter()
    {

    }

    /// <summary>
    /// @brief 销毁
    /// </summary>
    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_GOODS_GET_RET, OnNetHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        // Buttons are told apart by GameObject name. btn_yes does not close the window; closing
        // waits for the server reply.
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_yes":
                SendMyInfo();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "input_address":
                mAddress = tf.GetComponent<UIInput>();
                break;
            case "input_name":
                mName = tf.GetComponent<UIInput>();
                break;
            case "input_phone":
                mPhone = tf.GetComponent<UIInput>();
                break;
        }
    }
    #endregion
}
