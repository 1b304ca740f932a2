/*
 * Selectable attack item. InitData prices it as the base price times the room's item multiplier,
 * then shows that price and a percentage. A click moves the selection marker onto it and stores it
 * in BDHTManager.CurSelectItem, which HeTunManager reads to choose the attack code and sound. The
 * CYP item selects itself when nothing is selected yet.
 */
using UnityEngine;

public class Item_Bdht_Item : UIItem
{
    public BDHTManager.SelectItem SelectItemType;
    VoidCall mOnSelect = null;
    public UISprite mItemSpr;
    public UILabel mPercent;
    public UILabel mAddMoney;
    public GameObject mChoose;

    long mItemPrice = 0; //道具价格

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item":
                mItemSpr = tf.GetComponent<UISprite>();
                break;
            case "lb_percent":
                mPercent = tf.GetComponent<UILabel>();
                break;
            case "lb_addmoney":
                mAddMoney = tf.GetComponent<UILabel>();
                break;
            case "spr_choose":
                mChoose = tf.gameObject;
                break;
        }
    }

    //刷新河豚的价格
    public void RefrshPercent(long HeTunPrice)
    {
        // The shown share is HeTunPrice / (item price + HeTunPrice). For example, an item of 1000
        // and a HeTunPrice of 3000 give 3000 / 4000, shown as 75.00%. A zero HeTunPrice or an
        // unpriced item shows 0%.
        if (HeTunPrice != 0)
        {
            if (mItemPrice > 0)
            {
                long GrossPrice = mItemPrice + HeTunPrice;
                float percent = (float)HeTunPrice / (float)GrossPrice;
                mPercent.text = string.Format("{0}%", string.Format("{0:F}", percent * 100));
            }
            else
            {
                mPercent.text = "0%";
            }
        }
        else
        {
            mPercent.text = "0%";
        }
    }

    string GetItemPrice()
    {
        // Integer division truncates: 5000 shows 5 with the thousands suffix, 25000 shows 2 with
        // the ten-thousands suffix, and anything under 1000 shows 0.
        if (mItemPrice < 10000)
        {
            return string.Format("{0}千", mItemPrice / 1000);
        }
        else
        {
            return string.Format("{0}万", mItemPrice / 10000);
        }
    }

    public void InitData(VoidCall OnSelect, BDHTManager.SelectItem type, long basePrice, long HeTunPrice)
    {
        mOnSelect = OnSelect;
        SelectItemType = type;
        // Uses the multiplier stored by the room entry's click.
        mItemPrice = basePrice * (long)BDHTManager.CurItemMulti;
        mAddMoney.text = string.Format("+{0}", GetItemPrice());
        RefrshPercent(HeTunPrice);
        if (type == BDHTManager.SelectItem.CYP)
        {
            if (BDHTManager.CurSelectItem == null)
            {
                BDHTManager.CurSelectItem = this;
            }
            // If another item is already selected, its marker is re-shown instead and that
            // selection is kept.
            BDHTManager.CurSelectItem.mChoose.SetActive(true);
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        if (obj == gameObject)
        {
            //隐藏当前被选中的
            if (BDHTManager.CurSelectItem != null)
            {
                BDHTManager.CurSelectItem.mChoose.SetActive(false);
            }
            //反向选中
            BDHTManager.CurSelectItem = this;
            BDHTManager.CurSelectItem.SelectItemType = SelectItemType;
            BDHTManager.CurSelectItem.mChoose.SetActive(true);
            if (mOnSelect != null)
            {
                mOnSelect();
            }
        }
    }
}
