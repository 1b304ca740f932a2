/*
 * Shows the month-card daily reward screen: the same reward grid as the purchase preview, plus a
 * claim button. The button state and the remaining-day label come from the card end time and last
 * claim time held in YYCGameManager. Clicking claim checks a limit, shows a loading hint and sends
 * a claim request. A SUB_S_MONTH_CARD_AWARD reply with RetCode 0 recomputes the button state. That
 * reply handler is registered in OnNodeLoad and removed in OnExit. InitData must run after
 * OnNodeAsset has bound the grid, templates, label and button.
 */
using UnityEngine;
using SGDefine;
using SGProto;
using System;

/// <summary>
/// 月卡领取界面
/// </summary>
public class UI_YYC_MonthCardAward : UILayer
{
    public UILabel mLbDay;

    public Item_GetAward item_item;
    public Item_GetAward item_fry;
    public UIGrid mGridItem;

    public GameObject mBtnGet;
    public BoxCollider mBoxGet;
    public UILabel mLbGet;

    public void InitData()
    {
        AwardVo vo = StaticMn.TryGet<uint, AwardVo>(FishConfig.Instance.AwardConf, YYCGameConfig.MonthCardAwardID);
        Item_GetAward item;
        for (int i = 0; i < vo.ItemID.Length; i++)
        {
            item = UnityEngine.Object.Instantiate<Item_GetAward>(item_item, mGridItem.transform);
            item.gameObject.SetActive(true);
            item.InitData(StaticMn.TryGet<uint, ItemsVo>(FishConfig.Instance.Itemconf, vo.ItemID[i]), (int)(vo.ItemCount[i]), false);
            UIEventListener.Get(item.gameObject).onClick = OnFryClick;
        }
        item = UnityEngine.Object.Instantiate<Item_GetAward>(item_fry, mGridItem.transform);
        item.gameObject.SetActive(true);
        item.InitData(YYCDataManager.FindData<YYC_FryVo>(YYCGameConfig.FryID), 1);
        UIEventListener.Get(item.gameObject).onClick = OnFryClick;
        mGridItem.Reposition();

        // Sets the button and day label right after the grid is built, so the screen opens with
        // the current claim state.
        RefershState();
    }
    void OnFryClick(GameObject obj)
    {
        Item_GetAward item = obj.GetComponent<Item_GetAward>();
        if (item.vo_fry != null)
        {
            UI.EnterUI<UI_YYC_FryPreview>(GameEnum.YYC).InitData(item.transform.position, item.vo_fry);
        }
        else if (item.vo_item != null)
        {
            BagManager.ShowItemInfo(item.transform.position, item.vo_item, item.mCount);
        }
    }
    /// <summary>
    /// Counts whole days left by integer division of the remaining seconds by 86400. Claiming is
    /// enabled only while the card is active and the last claim date is not today. Example: with
    /// 200000 seconds left the base is 2; if not yet claimed today it shows 3 and enables the
    /// button, and if already claimed it shows 2 and disables it. At or past the end time it shows
    /// 0, disabled.
    /// </summary>
    public void RefershState()
    {
        UInt32 day;
        UInt32 now_time = TimeManager.LocalTime;
        if (now_time >= YYCGameManager.MonthCardEndTime)
        {
            this.SetBtnEnable(false);
            day = 0;
        }
        else
        {
            day = (YYCGameManager.MonthCardEndTime - now_time) / 86400;
            DateTime lastTime = TimeManager.ToDate(YYCGameManager.MonthCardAwardTime);
            // Only calendar dates are compared, so a claim at any time of the current day counts
            // as today's claim.
            if (TimeManager.Now.Date == lastTime.Date)
            {
                this.SetBtnEnable(false);
            }
            else
            {
                // Today's unclaimed reward is counted as one more remaining day.
                day += 1;
                this.SetBtnEnable(true);
            }
        }
        mLbDay.text = day.ToString();
    }
    /// <summary>
    /// The disabled state grays the button, turns off its collider so clicks stop, and relabels it
    /// 已领取. The same label also appears when the card has expired.
    /// </summary>
    public void SetBtnEnable(bool is_enable)
    {
        GameUtils.SetGray(mBtnGet, !is_enable);
        mBoxGet.enabled = is_enable;
        if (is_enable)
        {
            mLbGet.text = "领取";
        }
        else
        {
            mLbGet.text = "已领取";
        }
    }
    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_S_MONTH_CARD_AWARD:
                SC_GR_MonthCardAward msg_award = pack.ToObj<SC_GR_MonthCardAward>();
                // Only a zero RetCode refreshes the state; any other code leaves the button as it
                // was.
                if (msg_award.RetCode == 0)
                {
                    RefershState();
                }
                break;
        }
    }
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            this.transform.localScale = Vector3.one * 1.5f;
        }
        NetEventManager.RegisterEvent(NetCmdType.SUB_S_MONTH_CARD_AWARD, OnNetHandle);
    }

    public override void OnEnter() { }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_S_MONTH_CARD_AWARD, OnNetHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                this.Close();
                break;
            case "btn_get":
                // When CheckNumLimit(1) fails, the Tip_130 hint is shown and no request is sent.
                if (!YYCGameManager.CheckNumLimit(1))
                {
                    Tools.MessageHint(StringTable.GetString("Tip_130"));
                    return;
                }
                Tools.ShowLoad("领取中...");
                CS_GR_MonthCardAward request = new CS_GR_MonthCardAward();
                NetClient.Send<CS_GR_MonthCardAward>(NetCmdType.SUB_C_MONTH_CARD_AWARD, request);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_day":
                this.mLbDay = tf.GetComponent<UILabel>();
                break;
            case "item_info":
                this.item_item = tf.GetComponent<Item_GetAward>();
                tf.gameObject.SetActive(false);
                break;
            case "item_fry_info":
                this.item_fry = tf.GetComponent<Item_GetAward>();
                tf.gameObject.SetActive(false);
                break;
            case "grid_item":
                this.mGridItem = tf.GetComponent<UIGrid>();
                break;
            case "btn_get":
                this.mBtnGet = tf.gameObject;
                // Both the GameObject (used for graying) and its BoxCollider (used for disabling
                // input) are kept.
                this.mBoxGet = tf.GetComponent<BoxCollider>();
                break;
            case "lb_btn_get":
                this.mLbGet = tf.GetComponent<UILabel>();
                break;
        }
    }
}
