/*
 * Builds the exchange screen. InitData clones the item_info template once for each configured
 * exchange goods entry and once for each exchange item whose IsShow is false. It keeps every clone
 * in mAllList, then selects tab 1 and shows the ticket balance. SetMenu is the single tab switch
 * for buttons, rows and the CDKEY panel. OnNodeLoad registers network and user-info handlers and
 * requests stock counts; replies only reach rows that InitData has already put into mAllList, and
 * OnExit removes the same handlers.
 */
using UnityEngine;
using System.Collections.Generic;

//兑换界面
public class UI_Ex_Change:UILayer
{
    public UIScrollView mScrollView;
    public UIGrid mGridItem;
    /// <summary>
    /// Index 0, 1 and 2 hold the buttons for menus 1, 2 and 3; OnNodeAsset fills them by node name.
    /// </summary>
    public GameObject[] mBtnSelect = new GameObject[3];
    public GameObject[] mBtnNormal = new GameObject[3];
    public GameObject mItemInfo;
    public GameObject mItemInfoCash;
    public UILabel mLbTicket;
    public GameObject mItemCDKEY;
    public UIInput mInputCDKEY;

    /// <summary>
    /// Every row created by InitData. SetMenu and the network handlers walk this list, so a row
    /// missing from it is never shown or updated.
    /// </summary>
    private List<Item_Ex_Change> mAllList = new List<Item_Ex_Change>();

    public UI_Ex_Change()
    {
    }

    /// <summary>
    /// Relies on OnNodeAsset having bound mItemInfo and mGridItem, since each row is cloned from
    /// the template under the grid.
    /// </summary>
    public void InitData()
    {
        Item_Ex_Change item;

        //初始化物品
        foreach (ExchangeGoodsVo vo in SingleTon<FishConfig>.Instance.mExchangeGoods.Values)
        {
            item = AddItem<Item_Ex_Change>(mItemInfo, mGridItem.transform);
            item.InitData(this, vo, 0, -1, -1);
            mAllList.Add(item);
        }

        foreach (ExchangeItemsVo vo in SingleTon<FishConfig>.Instance.mExchangeItems.Values)
        {
            if (!vo.IsShow)
            {
                item = AddItem<Item_Ex_Change>(mItemInfo, mGridItem.transform);
                item.InitData(this, vo, 0, -1, -1);
                mAllList.Add(item);
            }
        }

        // Rows start inactive like their template, so picking a tab is what first makes any of
        // them visible.
        SetMenu(1);

        RefershTicket();
    }  

    public void SetMenu(int menu)
    {
        for (int i = 0; i < mBtnSelect.Length; i++)
        {
            // The third pair of tab buttons is hidden whatever menu is passed, including menu 3.
            if (i == 2)
            {
                mBtnSelect[i].SetActive(false);
                mBtnNormal[i].SetActive(false);
            }

            else
            {
                // Menu numbers are 1-based and indices 0-based. For example, menu 2 shows select
                // index 1 and the normal buttons at index 0.
                mBtnSelect[i].SetActive(menu == i + 1);
                mBtnNormal[i].SetActive(menu != i + 1);
            }

        }

        foreach (Item_Ex_Change item in mAllList)
        {
            // A row is visible only when its ShowType equals the menu number, so a ShowType
            // outside 1 to 3 never shows.
            item.gameObject.SetActive(item.ShowType == menu);
        }

        mItemCDKEY.SetActive(menu == 3);

        // The grid is laid out again after visibility changes, then the scroll view is moved back
        // to its start.
        mGridItem.Reposition();
        mScrollView.ResetPosition();
    }

    private void OnRefershStock(CMD_GP_ExchangeGoodsNumRet cmd)
    {
        OtherManager.TicketGive = cmd.TicketGive;//赠送奖励值

        if (cmd.GoodsNumList != null)
        {
            VIPVo vv = SingleTon<FishConfig>.Instance.mVIPVos[UserManager.VIP];
            // Remaining card uses are the VIP level's CardTimes minus ExchangeTimes, clamped at
            // zero. For example, 5 and 2 give 3, while 5 and 7 give 0 rather than an unsigned
            // wrap.
            uint time = (vv.CardTimes > cmd.ExchangeTimes) ? (uint)(vv.CardTimes - cmd.ExchangeTimes) : 0;

            foreach (tagExchangeGoodsNum num in cmd.GoodsNumList)
            {
                foreach (Item_Ex_Change item in mAllList)
                {
                    // Type 1 entries match a row by its db_item.CfgID; any other type matches a
                    // goods row by db_ex_goods.ID and also gets the remaining-times values.
                    if (num.Type == 1)
                    {
                        if (item.db_ex_item != null && item.db_item.CfgID == num.ID)
                        {
                            item.SetStock((int)num.Number);
                            // The break stops at the first matching row, so each stock entry
                            // updates at most one row.
                            break;
                        }
                    }
                    else
                    {
                        if (item.db_ex_goods != null && item.db_ex_goods.ID == num.ID)
                        {
                            item.SetTimes((int)time, vv.CardTimes);
                            item.SetStock((int)num.Number);
                            break;
                        }
                    }
                }
            }
        }
    }

    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_QUERY_GOODS_NUM://数据刷新
                Tools.HideLoad();
                OnRefershStock(pack.ToObj<CMD_GP_ExchangeGoodsNumRet>());
                break;
            case NetCmdType.SUB_GP_KEY_EXCHANGE://CDKEY兑换
                Tools.HideLoad();
                break;
            case NetCmdType.SUB_GP_EXCHANGE_EX://红包券兑换
                CMD_GP_ExchangeExRet cmd = pack.ToObj<CMD_GP_ExchangeExRet>();
                // On success, every row with a non-negative mTimes loses Number uses, clamped at
                // zero. For example, 3 left minus 5 gives 0, and rows with a negative mTimes are
                // left alone.
                if (cmd.ResultCode == 0)
                {
                    //更新剩余次数
                    foreach (Item_Ex_Change item in mAllList)
                    {
                        if (item.mTimes >= 0)
                        {
                            item.SetTimes(Mathf.Max(0,item.mTimes - (int)cmd.Number), item.mTotalTimes);
                        }
                    }
                }
                break;
            // A successful ticket give counts against the same remaining uses as an exchange,
            // using the same subtraction and clamp.
            case NetCmdType.SUB_GP_TICKET_GIVE://红包券展示监听
                CMD_GP_TicketGiveRet cmd1 = pack.ToObj<CMD_GP_TicketGiveRet>();
                if (cmd1.ResultCode == 0)
                {
                    //更新剩余次数
                    foreach (Item_Ex_Change item in mAllList)
                    {
                        if (item.mTimes >= 0)
                        {
                            item.SetTimes(Mathf.Max(0, item.mTimes - (int)cmd1.Number), item.mTotalTimes);
                        }
                    }
                }
                break;
        }
    }

    void RefershTicket()
    {
        mLbTicket.text = UserManager.ToTicketStr(UserManager.UserTicket);//刷新红包券
    }

    void OnEventHandle(GameEvent type, object obj)
    {
        switch (type)
        {
            case GameEvent.Hall_UserInfoChange:
                RefershTicket();
                break;
        }
    }

    #region 重写

    /// <summary>
    /// Handlers are registered before the stock query goes out, so the reply has a listener when it
    /// arrives.
    /// </summary>
    public override void OnNodeLoad()
    {
        // Closes any other open instance of this screen before this one starts.
        UI.ExitOtherUIByType<UI_Ex_Change>(this);

        if (!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one*1.5f;
        }

        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_GOODS_NUM, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_KEY_EXCHANGE, OnNetHandle);//CDKEY
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_EXCHANGE_EX, OnNetHandle);//红包券兑换
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_TICKET_GIVE,OnNetHandle); //红包券赠送监听

        EventManager.RegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);

        SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryExchangeGoodsNum>(NetCmdType.SUB_GP_QUERY_GOODS_NUM, new CMD_GP_QueryExchangeGoodsNum()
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
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_GOODS_NUM, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_KEY_EXCHANGE, OnNetHandle);//CDKEY
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_EXCHANGE_EX, OnNetHandle);//红包券兑换
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_TICKET_GIVE, OnNetHandle);//红包券赠送监听

        EventManager.UnRegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
    }

    /// <summary>
    /// Rejects an empty code with a hint before sending anything. Otherwise it shows a loading
    /// overlay for up to 10 seconds, which the SUB_GP_KEY_EXCHANGE reply hides.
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
            case "btn_hot_normal":
                SetMenu(1);
                break;
            case "btn_item_normal":
                SetMenu(2);
                break;
            case "btn_ex_normal":
                SetMenu(3);
                break;
            case "btn_history":
                // Any open history layer is closed first, so a fresh one is entered and requests
                // its list again in its OnNodeLoad.
                UI.ExitUI<UI_Ex_History>();
                UI.EnterUI<UI_Ex_History>(GameEnum.All);
                break;
            case "btn_ticket_info":
                UI.EnterUI<UI_Ex_Phonefee>(GameEnum.All).InitData();
                break;

            #region item_ex_cdkey
            case "item_btn_exchange":
                UserCDKEY();
                break;
            #endregion
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "btn_hot_select":
                mBtnSelect[0] = tf.gameObject;
                break;
            case "btn_hot_normal":
                mBtnNormal[0] = tf.gameObject;
                break;
            case "btn_item_select":
                mBtnSelect[1] = tf.gameObject;
                break;
            case "btn_item_normal":
                mBtnNormal[1] = tf.gameObject;
                break;
            case "btn_ex_select":
                mBtnSelect[2] = tf.gameObject;
                break;
            case "btn_ex_normal":
                mBtnNormal[2] = tf.gameObject;
                break;
            case "scrollview":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "grid_item":
                mGridItem = tf.GetComponent<UIGrid>();
                break;
            case "item_info":
                // The template is hidden so that only its clones appear in the grid.
                mItemInfo = tf.gameObject;
                mItemInfo.SetActive(false);
                break;
            case "item_info_cash":
                mItemInfoCash = tf.gameObject;
                mItemInfoCash.SetActive(false);
                break;
            case "lb_ticket":
                mLbTicket = tf.GetComponent<UILabel>();
                break;

            #region item_ex_cdkey
            case "exchange_info":
                mItemCDKEY = tf.gameObject;
                break;
            case "item_input_cdkey":
                mInputCDKEY = tf.GetComponent<UIInput>();
                break;
            #endregion
        }
    }
    #endregion
}
