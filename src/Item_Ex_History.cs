/*
 * One row of exchange history: it picks the icon, name and recipient line from either the item
 * table (Type 1) or the exchange-goods table (any other Type). It then scales the icon to a fixed
 * box and maps the numeric status to a text. Clicks do nothing.
 */
using UnityEngine;

public class Item_Ex_History : UIItem
{
    public UISprite     mSprIcon;
    public UILabel      mLbName;
    public UILabel      mLbTime;
    public UILabel      mLbAddress;
    public UILabel      mLbTip;
    public UILabel      mLbState;

    public void InitData(tagExchangeRecord msg)
    {
        if (msg.Type == 1)
        {
            ItemsVo item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, msg.ID);
            mSprIcon.spriteName = item.ItemIcon;
            mLbName.text = string.Format("{0} x{1}", StringTable.GetString(item.ItemName), msg.Number);
            mLbTip.text = StringTable.GetString("Tip_70");
            // Item exchanges show the player's GameID in the address label, while goods exchanges
            // show the account name from the record.
            mLbAddress.text = UserManager.GameID.ToString();
        }
        else
        {
            ExchangeGoodsVo exItem = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mExchangeGoods, (int)msg.ID);
            mSprIcon.spriteName = exItem.Icon;
            mLbName.text = string.Format("{0} x{1}", exItem.Name, msg.Number);
            mLbTip.text = StringTable.GetString(exItem.Receiver);
            mLbAddress.text = msg.Accounts;
        }
        
        mSprIcon.MakePixelPerfect();
        // MakePixelPerfect first sets the sprite to its native size, and the scale then fits the
        // longer side to 82. A 164×100 icon gets scale 0.5.
        mSprIcon.transform.localScale = Vector3.one * 82.0f / Mathf.Max(mSprIcon.width, mSprIcon.height);

        mLbTime.text = TimeManager.ToDateStr(msg.RecordTime, "yyyy/MM/dd HH:mm:ss");

        // Status 0 reads as in progress and 1 as success; every other value reads as a failure
        // with a prompt to contact support.
        if (msg.Status == 0)
        {
            mLbState.text = "兑换中";
        }
        else if (msg.Status == 1)
        {
            mLbState.text = "兑换成功";
        }
        else
        {
            mLbState.text = "兑换失败，请联系客服";
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "item_lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "item_lb_time":
                mLbTime = tf.GetComponent<UILabel>();
                break;
            case "item_lb_state":
                mLbState = tf.GetComponent<UILabel>();
                break;
            case "item_lb_tbname ":
                mLbAddress = tf.GetComponent<UILabel>();
                break;
            case "item_lb_tip":
                mLbTip = tf.GetComponent<UILabel>();
                break;
        }
    }
}
