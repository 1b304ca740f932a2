/*
 * Shows the exchange history list. OnNodeLoad hides the layer, registers a handler and requests
 * the list from the server. The reply is passed to InitData, which clones one row per record and
 * makes the layer visible again. If the list is null, the layer is still shown, just with no rows.
 * OnExit removes the handler.
 */
using UnityEngine;

public class UI_Ex_History : UILayer
{
    public UIScrollView mScrollView;
    public GameObject mItemInfo;

    /// <summary>
    /// Vertical spacing in local units between consecutive history rows.
    /// </summary>
    private int ItemHeight = 110;

    public UI_Ex_History()
    {
    }

    public void InitData(tagExchangeRecord[]  items)
    {
        if (items != null)
        {
            for (int i = 0; i < items.Length; i++)
            {
                Item_Ex_History item = AddItem<Item_Ex_History>(mItemInfo, mScrollView.transform);
                item.InitData(items[i]);
                // Rows are stacked downward from y = 126. For example, row 0 sits at 126, row 1 at
                // 16 and row 2 at -94.
                item.transform.localPosition = new Vector3(0,126-ItemHeight*i);
            }

            mScrollView.ResetPosition();
        }

        gameObject.SetActive(true);
    }

    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_QUERY_EXCHANGE_LIST:
                CMD_GP_ExchangeListRet cmd = pack.ToObj<CMD_GP_ExchangeListRet>();
                InitData(cmd.ExchangeList);
                break;
        }
    }

    #region 重写

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one * 1.5f;
        }

        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_EXCHANGE_LIST, OnNetHandle);

        // Hidden until InitData runs on the server reply, so the layer never shows half-filled.
        gameObject.SetActive(false);

        SingleTon<HttpServer>.Instance.Send<CMD_GP_ExchangeList>(NetCmdType.SUB_GP_QUERY_EXCHANGE_LIST, new CMD_GP_ExchangeList()
        {
            UserID = UserManager.UserID,
            szMachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode,
        });
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_EXCHANGE_LIST, OnNetHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "scrollview":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "item_info":
                mItemInfo = tf.gameObject;
                mItemInfo.SetActive(false);
                break;
        }
    }
    #endregion
}
