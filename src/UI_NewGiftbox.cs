/*
 * Shows the novice gift packs with a countdown to their end time. OnNodeLoad subscribes to the
 * novice pay query reply and the pay-finished event, hides the layer and sends the query. The
 * reply runs InitData, which collects the packs with UseType 2 sorted by price, sets which buy
 * buttons work and shows the layer. Update then refreshes the countdown about once a second and
 * closes the layer when the time is up. Each buy button opens the pay type picker for the pack at
 * the same index in mPayList.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_NewGiftbox : UILayer
{
    public UILabel mLbDay;
    public UILabel mLbHour;
    public UILabel mLbMinute;
    public UILabel mLbSec;

    /// <summary>
    /// OnNodeAsset fills these four button slots. Button n uses mPayList[n - 1], and its collider
    /// is turned off whenever the button is disabled.
    /// </summary>
    public GameObject[] mBtnBuys = new GameObject[4];
    public BoxCollider[] mBoxBuys = new BoxCollider[4];
    /// <summary>
    /// Seconds accumulated since the last countdown refresh.
    /// </summary>
    float _time;
    public GameObject mEffBuy4;
    public List<PayItem> mPayList = new List<PayItem>();
    void InitData()
    {
        // Clearing first means a repeated query reply rebuilds the list rather than appending to
        // it.
        mPayList.Clear();
        //充值列表
        foreach (var item in ShopManager.GetPayList())
        {
            if (item.UseType == 2)
            {
                mPayList.Add(item);
                //插入排序
                for (int i = mPayList.Count - 2; i >= 0; i--)
                {
                    if (item.Price < mPayList[i].Price)
                    {
                        mPayList[i + 1] = mPayList[i];
                        mPayList[i] = item;
                    }
                    else break;
                }
            }
        }

        RefershBtnEnable();
        RefershTime();
        Tools.HideLoad();

        gameObject.SetActive(true);
    }
    void RefershTime()
    {
        var now = TimeManager.Now;
        // Shows the days, hours, minutes and seconds left as two digits each, so 1 day 2 h 3 min 4
        // s reads 01, 02, 03, 04.
        if (now < ShopManager.mNoviceStopTime)
        {
            TimeSpan ts = ShopManager.mNoviceStopTime - now;
            mLbDay.text = ts.Days.ToString("00");
            mLbHour.text = ts.Hours.ToString("00");
            mLbMinute.text = ts.Minutes.ToString("00");
            mLbSec.text = ts.Seconds.ToString("00");
        }
        else
        {
            mLbDay.text = "00";
            mLbHour.text = "00";
            mLbMinute.text = "00";
            mLbSec.text = "00";
            EventManager.Notifiy(GameEvent.Hall_NovicePayRefersh);
            Close();
        }
    }
    /// <summary>
    /// Unity calls Update only while the object is active, so the countdown starts after InitData
    /// shows the layer.
    /// </summary>
    void Update()
    {
        _time += Time.deltaTime;
        // Resetting to 0 drops the fraction past one second, so refreshes come slightly more than
        // a second apart.
        if (_time > 1)
        {
            _time = 0;
            RefershTime();
        }
    }
    /// <summary>
    /// 历史购买次数
    /// </summary>
    void RefershBtnEnable()
    {
        // Each of the first three buttons works when its pack exists and its CardTypeID is not in
        // ShopManager.mNovicePayList. The fourth works only when all three work and its own pack
        // exists and is not listed, and its effect follows it. With the second pack listed,
        // buttons 1 and 3 work while 2 and 4 are off.
        bool is_all_enable = true;
        for (int i = 0; i < 3; i++)
        {
            if (mPayList.Count > i && !ShopManager.mNovicePayList.Contains(mPayList[i].CardTypeID))
            {
                SetBtnEnable(i, true);
            }
            else
            {
                SetBtnEnable(i, false);
                is_all_enable = false;
            }
        }
        // The Count test comes before the index, so with fewer than four packs the fourth button
        // is simply left off.
        is_all_enable = is_all_enable && mPayList.Count > 3 && !ShopManager.mNovicePayList.Contains(mPayList[3].CardTypeID);
        SetBtnEnable(3, is_all_enable);
        mEffBuy4.SetActive(is_all_enable);
    }
    void SetBtnEnable(int index, bool is_enable)
    {
        // Grays the button and turns off its collider, so the button stops taking clicks.
        GameUtils.SetGray(mBtnBuys[index], !is_enable);
        mBoxBuys[index].enabled = is_enable;
    }
    #region handle
    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_QUERY_NOVICE_PAY:
                InitData();
                break;
        }
    }
    void OnEventHandle(GameEvent type, object obj)
    {
        switch (type)
        {
            // Re-checks the buy buttons whenever Hall_PayFinsih is raised.
            case GameEvent.Hall_PayFinsih:
                RefershBtnEnable();
                break;

        }
    }
    #endregion

    #region function
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one * 1.5f;
        }
        //订阅网络事件
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_NOVICE_PAY, OnNetHandle);
        EventManager.RegisterEvent(GameEvent.Hall_PayFinsih, OnEventHandle);
        // Stays hidden with a loading hint until the query reply reaches InitData.
        gameObject.SetActive(false);
        Tools.ShowLoad("拉取中...", 5);
        var cmd = new CMD_GP_QueryNovicePay { UserID = UserManager.UserID, szMachineID = GameUtils.GetMachineID(), LogonCode = UserManager.LogonCode };
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_NOVICE_PAY, cmd);
    }
    public override void OnEnter()
    {

    }

    /// <summary>
    /// Removes the two subscriptions made in OnNodeLoad before calling EnterNextTick on the main
    /// entry.
    /// </summary>
    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_NOVICE_PAY, OnNetHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_PayFinsih, OnEventHandle);
        (MainEntrace.Instance as MainEntrace).EnterNextTick();
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_buy_1":
                UI.EnterUI<UI_SelectPayType>().InitData(mPayList[0]);
                break;
            case "btn_buy_2":
                UI.EnterUI<UI_SelectPayType>().InitData(mPayList[1]);
                break;
            case "btn_buy_3":
                UI.EnterUI<UI_SelectPayType>().InitData(mPayList[2]);
                break;
            case "btn_buy_4":
                UI.EnterUI<UI_SelectPayType>().InitData(mPayList[3]);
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
            case "lb_hour":
                mLbHour = tf.GetComponent<UILabel>();
                break;
            case "lb_minute":
                mLbMinute = tf.GetComponent<UILabel>();
                break;
            case "lb_sec":
                mLbSec = tf.GetComponent<UILabel>();
                break;
            case "btn_buy_1":
                mBtnBuys[0] = tf.gameObject;
                mBoxBuys[0] = tf.GetComponent<BoxCollider>();
                break;
            case "btn_buy_2":
                mBtnBuys[1] = tf.gameObject;
                mBoxBuys[1] = tf.GetComponent<BoxCollider>();
                break;
            case "btn_buy_3":
                mBtnBuys[2] = tf.gameObject;
                mBoxBuys[2] = tf.GetComponent<BoxCollider>();
                break;
            case "btn_buy_4":
                mBtnBuys[3] = tf.gameObject;
                mBoxBuys[3] = tf.GetComponent<BoxCollider>();
                break;
            case "eff_buy_4":
                mEffBuy4 = tf.gameObject;
                break;
        }
    }
    #endregion
}
