/// <summary>
/// 鱼苗培育礼包购买界面
/// </summary>
public class UI_YYC_ProduceGift : UILayer
{
    public UIGrid mGridItem;
    public Item_Item item_info;
    public UILabel mLbTips;
    public UILabel mLbBuy;

    public PayItem msg_pay;
    /// <summary>
    /// Builds the gift contents in a fixed order: gold, the 2027 item, the 2003 item, member item,
    /// launcher, then the extra item list. An entry is added only when its amount or id is
    /// positive, so empty rewards leave no blank slots. The stored PayItem is later forwarded by
    /// the buy button.
    /// </summary>
    public void InitData(PayItem msg_pay)
    {
        this.msg_pay = msg_pay;
        GiftVo vo = StaticMn.TryGet<int, GiftVo>(FishConfig.Instance.mGift, (int)YYCGameConfig.PYGiftID);
        Item_Item item;
        // The gift's own gold and the pay item's Score are merged into one entry. For example,
        // 50000 + 100000 shows a single 150000 entry.
        if (vo.GoldNum + msg_pay.Score > 0)
        {
            item = AddItem<Item_Item>(item_info, mGridItem.transform);
            item.InitData(StaticMn.TryGet<uint, ItemsVo>(FishConfig.Instance.Itemconf, 2001u), (int)(vo.GoldNum + msg_pay.Score));
        }
        if(vo.PhonefareNum > 0)
        {
            item = AddItem<Item_Item>(item_info, mGridItem.transform);
            item.InitData(StaticMn.TryGet<uint, ItemsVo>(FishConfig.Instance.Itemconf, 2027u), vo.PhonefareNum);
        }
        if (vo.VIPNum > 0)
        {
            item = AddItem<Item_Item>(item_info, mGridItem.transform);
            item.InitData(StaticMn.TryGet<uint, ItemsVo>(FishConfig.Instance.Itemconf, 2003u), vo.VIPNum);
        }
        if(vo.MemberItem > 0)
        {
            item = AddItem<Item_Item>(item_info, mGridItem.transform);
            // MemberItem and Launcher hold item ids rather than amounts, so each is shown with a
            // count of 1.
            item.InitData(StaticMn.TryGet<uint, ItemsVo>(FishConfig.Instance.Itemconf, (uint)vo.MemberItem), 1);
        }
        if(vo.Launcher > 0)
        {
            item = AddItem<Item_Item>(item_info, mGridItem.transform);
            item.InitData(StaticMn.TryGet<uint, ItemsVo>(FishConfig.Instance.Itemconf, (uint)vo.Launcher), 1);
        }
        // Items is optional. When it is present, ItemNum is read at the same index, so ItemNum
        // must be at least as long as Items.
        if(vo.Items != null)
        {
            for(int i=0;i<vo.Items.Length;i++)
            {
                item = AddItem<Item_Item>(item_info, mGridItem.transform);
                item.InitData(StaticMn.TryGet<uint, ItemsVo>(FishConfig.Instance.Itemconf, (uint)vo.Items[i]), vo.ItemNum[i]);
            }
        }
        // Re-lays out the grid after all conditional entries are added.
        mGridItem.Reposition();
        // Clears any text left in the tips label.
        mLbTips.text = string.Empty;
        mLbBuy.text = string.Format("￥{0:0}购买", msg_pay.Price);
    }

    public override void OnNodeLoad()
    {
        if(!GameConfig.IsUI720)
        {
            this.transform.localScale = UnityEngine.Vector3.one * 1.5f;
        }
    }

    public override void OnEnter() { }

    public override void OnExit() { }

    public override void OnButtonClick(UnityEngine.GameObject obj)
    {
        switch(obj.name)
        {
            case "btn_close":
                this.Close();
                break;
            case "btn_buy":
                UI.EnterUI<UI_SelectPayType>(GameEnum.All).InitData(this.msg_pay, this);
                break;
        }
    }

    public override void OnNodeAsset(string name, UnityEngine.Transform tf)
    {
        switch(name)
        {
            case "grid_item":
                this.mGridItem = tf.GetComponent<UIGrid>();
                break;
            case "item_info":
                // BindItem wraps the node as an Item_Item. The template is hidden so that only
                // clones made by AddItem show.
                this.item_info = BindItem<Item_Item>(tf);
                this.item_info.mObj.SetActive(false);
                break;
            case "lb_tips":
                this.mLbTips = tf.GetComponent<UILabel>();
                break;
            case "lb_buy":
                this.mLbBuy = tf.GetComponent<UILabel>();
                break;
        }
    }

    /// <summary>
    /// Grid entry that shows an item icon and a formatted count, and opens the item info popup when
    /// its root object is clicked.
    /// </summary>
    public class Item_Item : UIItem
    {
        public UISprite mSprIcon;

        public UILabel mLbCount;

        ItemsVo vo_item;
        int mCount;
        public void InitData(ItemsVo vo, int count)
        {
            this.vo_item = vo;
            mCount = count;
            // The count text comes from BagManager.SetItemCount, which receives both the item and
            // the raw count.
            mLbCount.text = BagManager.SetItemCount(vo, count);
            mSprIcon.spriteName = vo.ItemIcon;
        }

        public override void OnButtonClick(UnityEngine.GameObject obj)
        {
            // Only clicks on the entry's root object react; clicks on child nodes are ignored.
            if (mObj == obj)
            {
                BagManager.ShowItemInfo(mTf.position, vo_item, mCount);
            }
        }

        public override void OnNodeAsset(string name, UnityEngine.Transform tf)
        {
            switch (name)
            {
                case "item_spr_icon":
                    this.mSprIcon = tf.GetComponent<UISprite>();
                    break;
                case "item_lb_count":
                    this.mLbCount = tf.GetComponent<UILabel>();
                    break;
            }
        }
    }
}
