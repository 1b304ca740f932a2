/*
 * Level-up popup that shows the new level and the award items, each with an effect copy. It closes
 * itself when a 5-second countdown runs out or when OK is clicked. Gold from items of type 1 is
 * added to the role model as the items are listed.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_LevelUp : UILayer
{
    public UILabel mLbLv;
    public UIGrid mGridItem;
    public GameObject mItemInfo;
    public Transform mTfEffContent;
    public GameObject mItemEff;
    public class Item_Item : UIItem
    {
        public UISprite mSprIcon;
        public UILabel mLbCount;
        public void InitData(ItemsVo vo, uint count)
        {
            BagManager.SetItemInfo(mSprIcon, mLbCount, vo, (int)count);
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
                case "item_lb_count":
                    mLbCount = tf.GetComponent<UILabel>();
                    break;
            }
        }
    }


    public UILabel mLbBtnOK;

    private float _time;
    private int mDownCount = 5;

    public void InitData(uint lv, uint award_id)
    {
        mLbLv.text = lv.ToString();
        // TryGet's result is used without a check, so award_id must exist in AwardConf.
        AwardVo vo_award = StaticMn.TryGet(SingleTon<FishConfig>.Instance.AwardConf, award_id);
        Item_Item item;
        List<Item_Item> list = new List<Item_Item>();
        ItemsVo vo_item;
        for (int i = 0; i < vo_award.ItemID.Length; i++)
        {
            vo_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, vo_award.ItemID[i]);
            if (vo_item.ItemType == 1)
            {
                // Added gold is count times Value0, e.g. 2 items of value 500 add 1000.
                RoleInfoModel.AddGold(vo_award.ItemCount[i] * vo_item.Value0);
            }
            item = this.AddItem<Item_Item>(mItemInfo, mGridItem.transform);
            item.InitData(vo_item, vo_award.ItemCount[i]);
            list.Add(item);
        }
        mGridItem.Reposition();

        GameObject eff;
        foreach (var item1 in list)
        {
            eff = GameObject.Instantiate(mItemEff, mTfEffContent);
            eff.SetActive(true);
            // Runs after Reposition, so each effect takes the item's final grid position.
            eff.transform.localPosition = item1.transform.localPosition;
        }

        RefershDownCount();
    }

    /// <summary>
    /// Counts 5 down to 0 on the button label and closes once the count drops below 0, about six
    /// seconds after opening.
    /// </summary>
    private void RefershDownCount()
    {
        if (mDownCount >= 0)
        {
            mLbBtnOK.text = string.Format("确定({0}s)", mDownCount);
        }
        else
        {
            Close();
        }
    }
    /// <summary>
    /// Subtracting 1 keeps the leftover fraction of a second; at most one tick happens per frame,
    /// even after a long frame.
    /// </summary>
    private void Update()
    {
        _time += Time.deltaTime;
        if (_time > 1)
        {
            _time--;
            mDownCount--;
            RefershDownCount();
        }
    }
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one * 1.5f;
        }
    }
    public override void OnEnter()
    {
        AudioManager.PlayAudio(GameEnum.Fish_3D, SingleTon<FishConfig>.Instance.AudioConf.levelup, false, 1f);
    }
    public override void OnExit()
    {

    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_ok":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_lv":
                mLbLv = tf.GetComponent<UILabel>();
                break;
            case "grid_item":
                mGridItem = tf.GetComponent<UIGrid>();
                break;
            case "item_info":
                mItemInfo = tf.gameObject;
                mItemInfo.SetActive(false);
                break;
            case "eff_content":
                mTfEffContent = tf;
                break;
            case "item_eff":
                mItemEff = tf.gameObject;
                mItemEff.SetActive(false);
                break;
            case "lb_btn_ok":
                mLbBtnOK = tf.GetComponent<UILabel>();
                break;
        }
    }
}
