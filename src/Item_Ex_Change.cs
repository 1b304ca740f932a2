/*
 * One cell in the exchange shop. It is filled from either a goods record or an item record, and
 * its click handler tells the two apart by which db_ field is non-null. A click on the cell or its
 * buy button checks stock, guest status, remaining times and ticket balance in that order, then
 * opens the amount dialog. The icon opens item info, and a copy button puts a fixed string on the
 * clipboard. SetTimes and SetStock let the shop update counts after an exchange.
 */
using UnityEngine;

public class Item_Ex_Change : UIItem
{
    public UILabel        mLbName;
    public UISprite       mSprIcon;
    public UILabel        mLbStock;
    public UILabel        mLbCost;
    public UILabel        mLbTimes;
    public GameObject     mObjChaoZhi;

    public UI_Ex_Change   ui;

    #region db_data
    public byte ShowType;
    /// <summary>
    /// Only one of db_ex_goods and db_ex_item is set by a given InitData. If both were ever set on
    /// the same cell, the goods branch would take precedence on click.
    /// </summary>
    public ExchangeGoodsVo db_ex_goods;
    public ExchangeItemsVo db_ex_item;
    public ItemsVo db_item;
    #endregion

    public int mStock;
    public int mTimes;
    public int mTotalTimes;

    public void InitData(UI_Ex_Change ui, ExchangeGoodsVo vo, int stock, int times, int total)
    {
        this.ui = ui;
        this.db_ex_goods = vo;
        this.db_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, (uint)this.db_ex_goods.ItemID);
        this.ShowType = this.db_ex_goods.ShowType;

        mLbName.text    = this.db_ex_goods.Name;
        mSprIcon.spriteName = this.db_ex_goods.Icon;
        mSprIcon.MakePixelPerfect();

        this.SetTimes(times, total);
        this.SetStock(stock);

        mLbCost.text = UserManager.ToTicketStr(this.db_ex_goods.Score);

        // The badge object is optional in the prefab, so a null check comes first. It is always
        // hidden for goods.
        if (mObjChaoZhi != null)
        {
            mObjChaoZhi.SetActive(false);
        }
    }

    public void InitData(UI_Ex_Change ui, ExchangeItemsVo vo, int stock, int times, int total)
    {
        this.ui = ui;
        this.db_ex_item = vo;
        this.ShowType = this.db_ex_item.ShowType;
        this.db_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, (uint)this.db_ex_item.Item);

        mLbName.text = StringTable.GetString(this.db_item.ItemName);
        mSprIcon.spriteName = this.db_item.ItemIcon;
        mSprIcon.MakePixelPerfect();

        this.SetTimes(times, total);
        this.SetStock(stock);

        mLbCost.text = UserManager.ToTicketStr(this.db_ex_item.Score);

        if (mObjChaoZhi != null)
        {
            int num;
            // A price that does not parse counts as 0. The badge shows only for a price of 500 or
            // more.
            if (!int.TryParse(vo.Price, out num))
            {
                num = 0;
            }

            mObjChaoZhi.SetActive(num >= 500);
        }
    }

    public void SetTimes(int times, int total)
    {
        this.mTimes = times;
        this.mTotalTimes = total;
        // A negative times value clears the label. On click, only exactly 0 blocks the exchange,
        // so a negative count is let through.
        if (times >= 0)
        {
            this.mLbTimes.text = string.Format(StringTable.GetString("Tip_161"), times, total);
        }
        else
        {
            mLbTimes.text = string.Empty;
        }
    }

    public void SetStock(int stock)
    {
        this.mStock = stock;
        this.mLbStock.text = string.Format("库存：{0}", mStock);
    }

    public override void OnButtonClick(GameObject obj)
    {
        // 兑换商品
        if (this.mObj == obj || obj.name == "item_btn_buy")
        {
            if (mStock <= 0)
            {
                Tools.MessageHint("库存不足");
            }
            else if (UserManager.IsYouKe)
            {
                Tools.MessageBox("您当前为游客账号，暂时无法使用该功能，请先前往个人信息处升级账号。", () =>
                {
                    UI.EnterUI<UI_AccountUpgrade>(GameEnum.All).InitData();
                }, null, "前往");
            }
            else if (this.mTimes == 0)
            {
                Tools.MessageBox(StringTable.GetString("Tip_162"), () =>
                {
                    this.ui.Close();
                    UI.EnterUI<UI_shop_new>(GameEnum.All).InitData(false);
                } , null);
            }
            else if (this.db_ex_goods != null)
            {
                // Only the entry ticket balance against one unit's Score is checked here; choosing
                // a quantity is left to UI_Ex_Amount.
                if (UserManager.UserTicket >= this.db_ex_goods.Score)
                {
                    UI.EnterUI<UI_Ex_Amount>(GameEnum.All).InitData(this, this.db_ex_goods, this.mTimes, this.mTotalTimes, this.mStock);
                }
                else
                {
                    UI.EnterUI<UI_Ex_Tip>(GameEnum.All);
                }
            }
            else if(this.db_ex_item != null && this.db_item != null)
            {
                if(UserManager.UserTicket >= this.db_ex_item.Score)
                {
                    UI.EnterUI<UI_Ex_Amount>(GameEnum.All).InitData(this, this.db_ex_item, this.db_item, this.mTimes, this.mTotalTimes, this.mStock);
                }
                else
                {
                    UI.EnterUI<UI_Ex_Tip>(GameEnum.All);
                }
            }
        }
        else if (obj.name == "item_spr_icon")
        {
            if (db_item != null)
            {
                // Passes the stock as the count to show in the info popup.
                BagManager.ShowItemInfo(mTf.position, db_item, mStock);
            }
        }
        else if(obj.name == "item_btn_copy")
        {
            SingleTon<SDKMgr>.Instance.copyTextToClipBoard("service01");
            MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("复制成功", 1f);
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch(name)
        {
            case "item_lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "item_spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "item_lb_stock":
                mLbStock = tf.GetComponent<UILabel>();
                break;
            case "item_lb_cost":
                mLbCost = tf.GetComponent<UILabel>();
                break;
            case "item_lb_times":
                mLbTimes = tf.GetComponent<UILabel>();
                break;
            case "tag_chaozhi":
                mObjChaoZhi = tf.gameObject;
                break;
        }
    }
}
