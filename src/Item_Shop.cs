/*
 * Fills one shop entry in one of two modes: a cash purchase from a PayItem, or an exchange priced
 * in tickets from an ExchangeItemsVo. Each mode sets the gold icon and label, shows only its own
 * button, and decides the value tag and the VIP gift line. The stored msg_pay or vo then drives
 * OnButtonClick. A set msg_pay always sends the click down the cash path. Otherwise the click uses
 * vo and db_item. OnNodeAsset must have bound the child nodes before either InitData runs.
 */
using UnityEngine;

public class Item_Shop : UIItem {

    public UISprite mSprIcon;
    public UILabel mLbMoney;
    public UILabel mLbTicket;
    public UILabel mLbGold;
    public UISprite mSprVip;
    public UILabel mLbVIP;
    public GameObject mObjChaoZhi;
    public GameObject mBtnPay;
    public GameObject mBtnBuy;
    public PayItem msg_pay;
    public ExchangeItemsVo vo;
    public ItemsVo db_item;

    public void InitData(PayItem item)
    {
        msg_pay = item;
        SetGold(msg_pay.Score);
        mBtnPay.SetActive(true);
        mBtnBuy.SetActive(false);
        // The 0.## format drops zero decimals, so a price of 30 shows as "30" and 6.5 shows as
        // "6.5".
        mLbMoney.text = string.Format("{0:0.##}元", msg_pay.Price);
        mObjChaoZhi.SetActive(msg_pay.Price >= 500);
        SetVIP(msg_pay.MemberOrder, msg_pay.MemberDays);
    }

    public void InitData(ExchangeItemsVo vo)
    {
        this.vo = vo;
        // Lookups chain: the exchange's Item keys an item config, whose Value0 keys the gift. The
        // gift's MemberItem keys a second item, whose Value0 is the VIP tier and Value1 the days.
        db_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, (uint)this.vo.Item);
        GiftVo gift = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mGift, db_item.Value0);
        SetGold(gift.GoldNum);
        mBtnPay.SetActive(false);
        mBtnBuy.SetActive(true);
        mLbTicket.text = this.vo.Score.ToString();
        // The value tag uses a ticket threshold of 50000, while the cash path uses a price of 500.
        mObjChaoZhi.SetActive(this.vo.Score >= 50000);
        ItemsVo db = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, (uint)gift.MemberItem);
        // A missing member item or a tier of zero or less hides the VIP line.
        if (db != null && db.Value0 > 0)
        {
            SetVIP(db.Value0, db.Value1);
        }
        else
        {
            SetVIP(0, 0);
        }
    }

    /// <summary>
    /// 设置Vip贵宾
    /// </summary>
    private void SetVIP(int member, int day)
    {
        // The hidden branch only blanks the label and leaves mSprVip's sprite as it was. The
        // format puts the tier name ({1}) before the day count ({0}).
        if (member > 0)
        {
            mLbVIP.alpha = 1;
            mSprVip.spriteName = ConstValue.VIPImg[member];
            mLbVIP.text = string.Format("送{1}{0}天", day, ConstValue.VIPName[member]);
        }
        else
        {
            mLbVIP.alpha = 0;
            mLbVIP.text = string.Empty;
        }
    }

    /// <summary>
    /// 设置钱的数量
    /// </summary>
    private void SetGold(long gold)
    {
        // Bands are upper-exclusive: 199999 gives gold1, 200000 gives gold2, 999999 gives gold2,
        // and 5000000 or more gives gold4.
        if (gold < 200000)
            mSprIcon.spriteName = "gold1";
        else if (gold < 1000000)
            mSprIcon.spriteName = "gold2";
        else if (gold < 5000000)
            mSprIcon.spriteName = "gold3";
        else
            mSprIcon.spriteName = "gold4";
        mSprIcon.MakePixelPerfect();
        mLbGold.text = string.Format("金币{0}",  Tools.ToStr(gold));
    }

    public override void OnButtonClick(GameObject obj)
    {
        // Only clicks on the entry's own root object act here, so clicks on other objects are
        // ignored.
        if (obj == this.gameObject)
        {
            if (msg_pay != null)
            {
                UI.EnterUI<UI_SelectPayType>(GameEnum.All).InitData(msg_pay);
            }
            else
            {
                // Guest accounts get a prompt whose confirm button opens the account upgrade
                // screen, and the method returns without opening the exchange.
                if (UserManager.IsYouKe)
                {
                    Tools.MessageBox("您当前为游客账号，暂时无法使用该功能，请先前往个人信息处升级账号。", delegate ()
                    {
                        UI.EnterUI<UI_AccountUpgrade>(GameEnum.All).InitData();
                    }, null, "前往");
                    return;
                }
                // A balance exactly equal to the ticket price is enough to open the exchange
                // amount screen.
                if (UserManager.UserTicket >= vo.Score)
                {
                    UI.EnterUI<UI_Ex_Amount>(GameEnum.All).InitData(null, vo, db_item, -1, -1, -1);
                }
                else
                {
                    UI.EnterUI<UI_Ex_Tip>(GameEnum.All);
                }
            }
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            // Each key must match the prefab's node name exactly as written, or the field stays
            // unbound.
            case "item_lb_monry":
                mLbMoney = tf.GetComponent<UILabel>();
                break;
            case "item_lb_gold":
                mLbGold = tf.GetComponent<UILabel>();
                break;
            case "item_lb_vip":
                mLbVIP = tf.GetComponent<UILabel>();
                break;
            case "item_spr_vip":
                mSprVip = tf.GetComponent<UISprite>();
                break;
            case "tag_chaozhi":
                mObjChaoZhi = tf.gameObject;
                break;
            case "btn_cashbuy":
                mBtnPay = tf.gameObject;
                break;
            case "btn_hbbuy":
                mBtnBuy = tf.gameObject;
                break;
            case "item_lb_ticket":
                mLbTicket = tf.GetComponent<UILabel>();
                break;
        }
    }
}
