/*
 * One reward cell in the level-gift preview: it shows an item icon with a formatted count, and a
 * null item blanks the cell. OnNodeAsset binds the widgets, and SetUp must be called after that
 * binding.
 */
using UnityEngine;

public class Item_BagLevelGift : UIItem
{
    public UISprite    mItemIcon;
    public UILabel     mItemNum;
    public GameObject  mSprNumBg;

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_icon":
                mItemIcon = tf.GetComponent<UISprite>();
                break;
            case "item_num":
                mItemNum = tf.GetComponent<UILabel>();
                break;
            case "spr_numbg":
                mSprNumBg = tf.gameObject;
                break;
        }
    }

    public void SetUp(ItemsVo vo, int num)
    {
        if (vo == null)
        {
            mSprNumBg.SetActive(false);
            mItemIcon.enabled = false;
            mItemNum.text = string.Empty;
        }
        else
        {
            mSprNumBg.SetActive(true);
            mItemIcon.enabled = true;
            mItemIcon.spriteName = vo.ItemIcon;
            // The count text comes from BagManager.SetItemCount rather than from num as a plain
            // number.
            mItemNum.text = BagManager.SetItemCount(vo, num);
        }
    }
}
