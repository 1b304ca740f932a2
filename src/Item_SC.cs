/*
 * Shows one reward cell, either an item's icon and count or a VIP tier with its day count.
 * OnNodeAsset must first bind the sprite and labels by child node name, because both InitData
 * methods write to those fields without checking them.
 */
using UnityEngine;

public class Item_SC: UIItem {
    public UISprite mSprIcon;
    public UILabel mLbCount;
    public UILabel mLbDay;
    

    public void InitData(uint item_id, uint num)
    {
        ItemsVo db = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, item_id);
        mSprIcon.spriteName = db.ItemIcon;
        mSprIcon.MakePixelPerfect();
        // Counts below 10000 show as "x" plus the number, and larger ones use integer division, so
        // 25000 shows as 2 with the ten-thousand suffix and any remainder is dropped.
        if (num < 10000)
        {
            mLbCount.text = string.Format("x{0}", num);
        }
        else
        {
            mLbCount.text = string.Format("{0}万", num / 10000);
        }
    }

    /// <summary>
    /// vip
    /// </summary>
    public void InitData_VIP(byte vip, int day)
    {
        gameObject.SetActive(true);
        // Only tiers 1 and 2 get their own sprite; tiers 3, 4 and every other value share the red
        // one.
        switch (vip)
        {
            case 1:
                mSprIcon.spriteName = "item_diamond_blue";
                break;
            case 2:
                mSprIcon.spriteName = "item_diamond_yellow";
                break;
            case 3:
            case 4:
                mSprIcon.spriteName = "item_diamond_red";
                break;
            default:
                mSprIcon.spriteName = "item_diamond_red";
                break;
        }
        mLbDay.text = string.Format("{0}日", day);
        // vip is used directly as an index into ConstValue.VIPName, so it must be within that
        // array's range.
        mLbCount.text = string.Format("{0}会员", ConstValue.VIPName[vip]);
    }


    public override void OnButtonClick(GameObject obj)
    {

    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        // Names must match exactly, and nodes with any other name are ignored.
        switch (name)
        {
            case "item_spr_icon":
                mSprIcon = tf.GetComponent<UISprite>();
                break;
            case "item_lb_count":
                mLbCount = tf.GetComponent<UILabel>(); ;
                break;
            case "item_lb_day":
                mLbDay = tf.GetComponent<UILabel>();
                break;
        }
    }
}
