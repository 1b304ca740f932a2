/*
 * Shows a month-card purchase preview. InitData fills the gold and price labels from a PayItem. It
 * then builds a reward grid with one clone of the item template for each entry in the month-card
 * award config, plus one clone of the fry template. Clicking any entry opens a detail view, and
 * the buy button passes the stored PayItem to the pay-type selector. OnNodeAsset must run before
 * InitData, because it binds the labels, the grid and the two hidden templates that InitData
 * clones.
 */
using UnityEngine;
using SGDefine;
using SGProto;
using System;

/// <summary>
/// 月卡购买预览界面
/// </summary>
public class UI_YYC_MonthCard : UILayer
{
    public UILabel mLbGold;
    public UILabel mLbDay;
    public UILabel mLbMoney;

    public Item_GetAward item_item;
    public Item_GetAward item_fry;
    public UIGrid mGridItem;

    /// <summary>
    /// Kept from InitData so the buy button can forward the same pay offer.
    /// </summary>
    public PayItem msg_pay;

    public void InitData(PayItem msg_pay)
    {
        this.msg_pay = msg_pay;
        // Score is divided by 10000 and shown with the 万 unit. The price uses the 0 custom format,
        // so it is shown with no decimal places.
        mLbGold.text = string.Format("{0}万", msg_pay.Score / 10000);
        mLbMoney.text = string.Format("￥{0:0}购买", msg_pay.Price);

        AwardVo vo = StaticMn.TryGet<uint, AwardVo>(FishConfig.Instance.AwardConf, YYCGameConfig.MonthCardAwardID);
        Item_GetAward item;
        // ItemID and ItemCount are read as parallel arrays at the same index, so ItemCount must be
        // at least as long as ItemID.
        for (int i = 0; i < vo.ItemID.Length; i++)
        {
            item = UnityEngine.Object.Instantiate<Item_GetAward>(item_item, mGridItem.transform);
            item.gameObject.SetActive(true);
            item.InitData(StaticMn.TryGet<uint, ItemsVo>(FishConfig.Instance.Itemconf,vo.ItemID[i]),(int)(vo.ItemCount[i]), false);
            UIEventListener.Get(item.gameObject).onClick = OnFryClick;
        }
        // The fry entry is always added last, after every configured award item.
        item = UnityEngine.Object.Instantiate<Item_GetAward>(item_fry, mGridItem.transform);
        item.gameObject.SetActive(true);
        item.InitData(YYCDataManager.FindData<YYC_FryVo>(YYCGameConfig.FryID), 1);
        UIEventListener.Get(item.gameObject).onClick = OnFryClick;
        // Re-lays out the grid once all clones, including the fry entry, are parented to it.
        mGridItem.Reposition();
    }

    void OnFryClick(GameObject obj)
    {
        Item_GetAward item = obj.GetComponent<Item_GetAward>();
        // Fry entries open the fry preview at the entry's position. Other entries fall back to the
        // generic item info popup, and an entry with neither reference does nothing.
        if (item.vo_fry != null)
        {
            UI.EnterUI<UI_YYC_FryPreview>(GameEnum.YYC).InitData(item.transform.position, item.vo_fry);
        }
        else if(item.vo_item != null)
        {
            BagManager.ShowItemInfo(item.transform.position, item.vo_item, item.mCount);
        }
    }
    public override void OnNodeLoad()
    {
        if(!GameConfig.IsUI720)
        {
            this.mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnEnter() { }

    public override void OnExit() { }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                this.Close();
                break;
            case "btn_buy":
                UI.EnterUI<UI_SelectPayType>(GameEnum.All).InitData(this.msg_pay,this);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_gold":
                this.mLbGold = tf.GetComponent<UILabel>();
                break;
            case "lb_day":
                this.mLbDay = tf.GetComponent<UILabel>();
                break;
            case "lb_money":
                this.mLbMoney = tf.GetComponent<UILabel>();
                break;
            case "item_info":
                this.item_item = tf.GetComponent<Item_GetAward>();
                // The template is hidden so that only its clones appear in the grid.
                tf.gameObject.SetActive(false);
                break;
            case "item_fry_info":
                this.item_fry = tf.GetComponent<Item_GetAward>();
                tf.gameObject.SetActive(false);
                break;
            case "grid_item":
                this.mGridItem = tf.GetComponent<UIGrid>();
                break;

        }
    }
}
