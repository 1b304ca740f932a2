/*
 * Builds a bag panel with three fixed item slots followed by a fixed number of fry slots, and
 * shows the details of whichever slot is selected. InitData creates every slot once from the bound
 * row template. RefershFry later reuses those slots: it updates item counts, re-sorts the
 * manager's fry list and reassigns fry data, trying to keep the selection. SelectFry fills the
 * detail side with item data, or with fry health, yield, upgrade cost, action buttons and a 3D
 * model. Handlers registered in OnNodeLoad and removed in OnExit refresh the panel on fry or item
 * changes, and each fry row runs its own once-per-second countdown in Update.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Panel layer; mItemList and mFryList hold the slots, and mSelectItem is the one whose data the
/// detail side shows.
/// </summary>
public class UI_YYC_Bag : UILayer
{
    /// <summary>
    /// One grid cell in one of three modes: fry (info set, vo_item null), item (vo_item set, info
    /// null), or empty (both null, made by SetFryInfo(null)).
    /// </summary>
    public class Item_Fry : UIItem
    {
        public UI_YYC_Bag ui;

        /// <summary>
        /// SetFryInfo clears vo_item and SetItemInfo clears info, so at most one of the two is ever
        /// set; the click handler and SelectFry branch on which one it is.
        /// </summary>
        public YYCFryInfo info;
		public ItemsVo vo_item;

        public UISprite mSprFryIcon;
        public UISprite mSprItemIcon;
        public UILabel mLbCount;
        public GameObject mObjTip;
        public UILabel mLbLv;
        public UISprite mSprSelect;
		/// <summary>
		/// Last count given to SetItemCount; SelectFry prints it for item types without their own
		/// attribute text. Fry mode leaves it untouched.
		/// </summary>
		public int mCount;

        /// <summary>
        /// Fry overload; passing null makes an empty slot, which InitData uses for slots beyond the
        /// owned fry.
        /// </summary>
        public void InitData(UI_YYC_Bag ui, YYCFryInfo info)
        {
            this.ui = ui;
            SetFryInfo(info);
        }
        public void InitData(UI_YYC_Bag ui,ItemsVo vo,int count)
	    {
	        this.ui = ui;
	        SetItemInfo(vo,count);
	    }

        /// <summary>
        /// Stores the fry and drops any item data, then lets SetState choose the count label. It
        /// always clears the highlight, so RefershFry must call SelectFry afterwards to restore it.
        /// </summary>
        public void SetFryInfo(YYCFryInfo info)
        {
            this.info = info;
			vo_item = null;

			// An empty slot hides the fry icon by alpha, clears its texts and tick, and stops the
			// countdown.
			if (this.info == null)
			{
			    mSprFryIcon.alpha = 0;
                mIsReferhTime = false;
                mLbCount.text = mLbLv.text = string.Empty;
                mObjTip.SetActive(false);
			}
			else
			{
				mSprFryIcon.alpha = 1;
				// Switches the cell to the fry sprite; SetItemInfo does the reverse, so only one
				// icon is visible.
				mSprFryIcon.enabled = true;
				mSprItemIcon.enabled = false;
				mSprFryIcon.spriteName = this.info.vo_fry.IconID;
				mLbLv.text = string.Format("{0}级", this.info.vo_fry.Level);

                // SetState reads this.info (IsGet, HealthyState), so info must already be assigned
                // above.
                SetState(info.msg_fry.Work);
			}
            SetSelect(false);
        }
        //道具信息
        private void SetItemInfo(ItemsVo vo,int count)
        {
            // Clearing info also makes the countdown stop, because mIsReferhTime is reset below.
            // The vo argument must be non-null, since its ItemIcon is read directly.
            info = null;
			vo_item = vo;

			mSprFryIcon.alpha = 1;
			mSprFryIcon.enabled = false;
			mSprItemIcon.enabled = true;

            mSprItemIcon.spriteName = vo_item.ItemIcon;
            mLbLv.text = null;
            mIsReferhTime = false;
            SetSelect(false);

            SetItemCount(count);
        }

		/// <summary>
		/// Public so RefershFry can update counts without rebuilding the slot; 12 shows as "x12",
		/// and the tick is hidden.
		/// </summary>
		public void SetItemCount(int count)
		{
	    	mCount = count;
			mObjTip.SetActive(false);
	    	mLbCount.text = string.Format("x{0}", mCount);
		}

        /// <summary>
        /// Gates Update's countdown; only SetState's working, not-collectable, not-Bad branch sets
        /// it true.
        /// </summary>
        private bool mIsReferhTime;
        /// <summary>
        /// Accumulated frame time. Subtracting 1 instead of zeroing keeps the remainder: 0.98 +
        /// 0.05 = 1.03 triggers a refresh and keeps 0.03.
        /// </summary>
        private float __time;
        void Update()
        {
            if (mIsReferhTime)
            {
                __time += Time.deltaTime;
                if (__time >= 1)
                {
                    __time--;
                    RefershTime();
                }
            }
        }
        /// <summary>
        /// Formats info.GetAwardTime seconds. 3725 gives 3725/3600 = 1 hour and (3725/60)%60 = 2
        /// minutes, so "1时02分"; 125 gives "02分05秒". A negative value hands control back to SetState
        /// to show the state that follows the countdown.
        /// </summary>
        void RefershTime()
        {
            int second = info.GetAwardTime;
            if (second >= 0)
            {
                if (second >= 3600)
                    mLbCount.text = string.Format("{0}时{1:00}分", second / 3600, (second / 60) % 60);
                else
                    mLbCount.text = string.Format("{0:00}分{1:00}秒", second / 60, second % 60);
            }
            else
            {
                SetState(info.msg_fry.Work);
            }


        }

        //设置选中
        public void SetSelect(bool is_select)
        {
            // The highlight is shown and hidden by alpha only, so the sprite keeps its layout.
            mSprSelect.alpha = is_select ? 1 : 0;
        }
        //设置当前状态
        public void SetState(int work_type)
        {
            mIsReferhTime = false;
            if (work_type == 1)
            {
                mObjTip.SetActive(true);
                if (info.IsGet)
                {
                    mLbCount.text = "可收获";
                }
                else if(info.HealthyState == YYCFryInfo.Enum_FishState.Bad)
                {
                    mLbCount.text = "停止生产";
                }
                else
                {
                    mIsReferhTime = true;
                    RefershTime();
                }
            }
            else
            {
                mObjTip.SetActive(false);
                mLbCount.text = "x1";
            }
        }

        /// <summary>
        /// Reacts only to the cell's own root object, and ignores empty slots, so SelectFry never
        /// receives a slot with neither fry nor item data.
        /// </summary>
        public override void OnButtonClick(GameObject obj)
        {
            if (mObj == obj)
            {
                if (vo_item != null || info != null)
                {
                    ui.SelectFry(this);
                }
            }
        }

        /// <summary>
        /// Binds the row's child nodes by name when the template is loaded.
        /// </summary>
        public override void OnNodeAsset(string name, Transform tf)
        {
            switch (name)
            {
                case "item_spr_icon":
			        mSprFryIcon = tf.GetComponent<UISprite>();
			        break;
		        case "item_spr_item_icon":
					mSprItemIcon = tf.GetComponent<UISprite>();
			        break;
			    case "item_lb_count":
			        mLbCount = tf.GetComponent<UILabel>();
			        break;
			    case "item_spr_tick":
			        mObjTip = tf.gameObject;
			        break;
			    case "item_lb_level":
			        mLbLv = tf.GetComponent<UILabel>();
			        break;
			    case "item_spr_select":
			        mSprSelect = tf.GetComponent<UISprite>();
			        break;
            }
        }
    }
	/// <summary>
	/// 背包节点
	/// </summary>
	public GameObject mObjBagInfo;
	public GameObject mObjNonTip;
	public UIScrollView mScrollView;
	public UIGrid mGridFish;
	/// <summary>
	/// Row template bound from the "item_info" node and hidden there; AddItem receives it for every
	/// slot it creates.
	/// </summary>
	public Item_Fry item_fry;
	/// <summary>
	/// 鱼苗信息
	/// </summary>
	public GameObject mObjFishInfo;
	/// <summary>
	/// 鱼苗显示
	/// </summary>
	public Transform mFishContent;
	/// <summary>
	/// 鱼苗名
	/// </summary>
	public UILabel mLbName;
	/// <summary>
	/// 鱼苗等级
	/// </summary>
	public UILabel mLbLv;
	/// <summary>
	/// 鱼苗类型
	/// </summary>
	public UILabel mLbMode;
	/// <summary>
	/// 鱼苗的状态
	/// </summary>
	public UILabel mLbJiE;
	/// <summary>
	/// Bound from the "lb_condition" node; shows only the yield percentage, without the health
	/// numbers.
	/// </summary>
	public UILabel mLbState;
	public UISprite mSprIconGold;
	public UISprite mSprIconBox;
	/// <summary>
	/// 鱼苗的可收取的最大值
	/// </summary>
	public UILabel mLbMost;
	public GameObject mObjItemInfo;
	public UISprite mItemIcon;
	public UILabel mItemName;
	public UILabel mLbAttr1;
	public UILabel mItemType;
	public UILabel mItemDesc;
	public UILabel mLbGainWay;
	/// <summary>
	/// 放养按钮
	/// </summary>
	public GameObject mBtnFangYang;
	/// <summary>
	/// 提练按钮
	/// </summary>
	public GameObject mBtnTiLiam;
	/// <summary>
	/// 售回按钮
	/// </summary>
	public GameObject mBtnShouHui;

    public GameObject mObjLvUpInfo;
    public UISprite mSprGaoJi;
    public UISprite mSprChuJi;
    public UILabel mLbPeiYangYe;

    /// <summary>
    /// Exactly three item slots, in the order feed, ChuJi culture liquid, GaoJi culture liquid;
    /// RefershFry updates them by index 0..2 in that same order.
    /// </summary>
    public List<Item_Fry> mItemList = new List<Item_Fry>();
	/// <summary>
	/// FryMaxCount slots created once in InitData; RefershFry refills them without adding or
	/// removing any.
	/// </summary>
	public List<Item_Fry> mFryList = new List<Item_Fry>();
    private uint Zeng = 2000;
    /// <summary>
    /// Current 3D model under mFishContent; it is destroyed before a new one is created, so only
    /// one stays.
    /// </summary>
    GameObject mFishObj;

    /// <summary>
    /// Current selection. SelectFry and the button actions read it without a null check.
    /// </summary>
    public Item_Fry mSelectItem;

    /// <summary>
    /// Creates every slot and selects the first item. RefershFry only refills slots created here,
    /// so InitData must run first.
    /// </summary>
    public void InitData()
    {
        {
            Item_Fry item = AddItem<Item_Fry>(item_fry, mGridFish.transform);
            Debug.Log("道具id:" + YYCGameConfig.Item_FeedID + " count:" + FishConfig.Instance.Itemconf.Count);
            item.InitData(this, StaticMn.TryGet(FishConfig.Instance.Itemconf, YYCGameConfig.Item_FeedID), ItemManager.GetItemCount(YYCGameConfig.Item_FeedID));
            mItemList.Add(item);
        }
        {
            Item_Fry item = AddItem<Item_Fry>(item_fry, mGridFish.transform);
            item.InitData(this, StaticMn.TryGet(FishConfig.Instance.Itemconf, YYCGameConfig.Item_ChuJiPeiYangID), ItemManager.GetItemCount(YYCGameConfig.Item_ChuJiPeiYangID));
            mItemList.Add(item);
        }
        {
            Item_Fry item = AddItem<Item_Fry>(item_fry, mGridFish.transform);
            item.InitData(this, StaticMn.TryGet(FishConfig.Instance.Itemconf, YYCGameConfig.Item_GaoJiPeiYangID), ItemManager.GetItemCount(YYCGameConfig.Item_GaoJiPeiYangID));
            mItemList.Add(item);
        }
        {
            // Sorting before indexing gives the same slot order that RefershFry produces after its
            // own sort.
            YYCGameManager.SortFryBag();
            // Extra slots become empty; if FryMaxCount were 10 and the player owned 3 fry, slots 3
            // to 9 would get null.
            for (int i = 0; i < YYCGameConfig.FryMaxCount; i++)
            {
                Item_Fry item = AddItem<Item_Fry>(item_fry, mGridFish.transform);
                if (i < YYCGameManager.mFryList.Count)
                {
                    item.InitData(this, YYCGameManager.mFryList[i]);
                }
                else
                {
                    item.InitData(this, null);
                }
                mFryList.Add(item);
            }
        }

        mObjBagInfo.SetActive(true);
        mObjNonTip.SetActive(false);
        // The grid is repositioned after its children are added, then the scroll view is reset to
        // the start.
        mGridFish.Reposition();
        mScrollView.ResetPosition();

        // Starts on the feed item so the detail side is filled as soon as the panel opens.
        SelectFry(mItemList[0]);
    }

    /// <summary>
    /// Moves the highlight, then fills either the item panel or the fry panel. The slot must be
    /// non-null and hold item or fry data, because mSelectItem and item.info are dereferenced
    /// below.
    /// </summary>
    public void SelectFry(Item_Fry item)
    {
        if (mSelectItem != null)
        {
            mSelectItem.SetSelect(false);
        }
        mSelectItem = item;
        if (mSelectItem != null)
        {
            mSelectItem.SetSelect(true);
        }

        if (mSelectItem.vo_item != null)
        {
            mObjItemInfo.SetActive(true);
            mObjFishInfo.SetActive(false);

            mItemIcon.spriteName = mSelectItem.vo_item.ItemIcon;
            mItemName.text = StringTable.GetString(mSelectItem.vo_item.ItemName);
            mItemType.text = string.Format("[014C8CFF]类型：[008aff]{0}", BagManager.GetItemType(mSelectItem.vo_item.ItemType));
            mItemDesc.text = StringTable.GetString(mSelectItem.vo_item.ItemDec);

            // Cannons show their VIP unlock tier (free at VIP level 0), exchange items show fixed
            // stock text, and every other type shows the count formatted by Tools.NumToStr.
            switch ((BagItemType)mSelectItem.vo_item.ItemType)
            {
                case BagItemType.Item_Cannon:
                    LauncherVo voLr = LauncherManager.db_list.Find(p => p.LrCfgID == mSelectItem.vo_item.Value0);
                    if (voLr.VIPLevel > 0)
                    {
                        mLbAttr1.text = string.Format("[014C8CFF]解锁：[008aff]{0}以上", ConstValue.VIPName[voLr.VIPLevel]);
                    }
                    else
                    {
                        mLbAttr1.text = "[014C8CFF]解锁：[008aff]免费使用";
                    }
                    break;
                case BagItemType.Item_ExChange:
                    mLbAttr1.text = "[014C8CFF]库存：[008aff]充足";
                    break;
                default:
                    mLbAttr1.text = string.Format("[014C8CFF]数量：[008aff]{0}", Tools.NumToStr(mSelectItem.mCount));
                    break;
            }

            mLbGainWay.text = StringTable.GetString(mSelectItem.vo_item.GainWay);

            mObjLvUpInfo.SetActive(false);
        }
        else
        {
            mObjItemInfo.SetActive(false);
            mObjFishInfo.SetActive(true);

            // From here item and mSelectItem are the same slot, because of the assignment above.
            mLbName.text = StringTable.GetString(item.info.vo_fry.Name);
            mLbLv.text = item.info.vo_fry.Level.ToString();

            // Starts with health over capacity and then adds the colored yield note, so 40/100 in
            // Normal state becomes "40/100[c][1401ff](50%收益)".
            System.Text.StringBuilder mBufStr = new System.Text.StringBuilder(string.Format("{0}/{1}",item.info.msg_fry.Healthy, item.info.vo_fry.MaxHunger));

            switch (item.info.HealthyState)
            {
                case YYCFryInfo.Enum_FishState.Happy:
                    mBufStr.Append("[c][1401ff](100%收益)");
                    mLbState.text = "100%收益";
                    break;
                case YYCFryInfo.Enum_FishState.Normal:
                    mBufStr.Append("[c][1401ff](50%收益)");
                    mLbState.text = "50%收益";
                    break;
                default:
                    mBufStr.Append("[c][ff0101](0%收益)");
                    mLbState.text = "0%收益";
                    break;
            }
            mLbJiE.text = mBufStr.ToString();
            

            //普通鱼苗
            if (item.info.vo_fry.Type == 1)
            {
                {
                    mLbMode.text = "普通鱼苗";
                    mSprIconBox.alpha = 0;
                    mSprIconGold.alpha = 1;
                    mLbMost.text = string.Format("x{0}", item.info.vo_fry.GainGold);
                    // The upgrade cost block appears only for a fry that is not working and is
                    // below its type's maximum level, the same conditions StartLvUp checks.
                    if (mSelectItem.info.msg_fry.Work == 0 && item.info.vo_fry.Level < YYCGameConfig.MaxLowLv)//未放养
                    {
                        mObjLvUpInfo.SetActive(true);
                        mSprChuJi.alpha = 1;
                        mSprGaoJi.alpha = 0;
                        // Cost is 5^(Level-1)*4 culture liquid: level 1 needs 4, level 2 needs 20,
                        // level 3 needs 100. StartLvUp uses the same formula, so the two must
                        // change together.
                        int value = (int)Mathf.Pow(5, (item.info.vo_fry.Level - 1)) * 4;
                        mLbPeiYangYe.text = string.Format("x{0}", value);
                        if (value <= ItemManager.GetItemCount(YYCGameConfig.Item_ChuJiPeiYangID))
                        {
                            // Blue when the owned ChuJi liquid covers the cost, red otherwise;
                            // this is display only, and StartLvUp repeats the check.
                            mLbPeiYangYe.color = new Color32(0x01, 0x8A, 0xFF, 0xFF);
                        }
                        else
                        {
                            mLbPeiYangYe.color = Color.red;
                        }
                    }
                    else
                    {
                        mObjLvUpInfo.SetActive(false);
                    }
                }
            }
            //高级鱼苗
            else
            {
                {
                    mLbMode.text = "高级鱼苗";
                    mSprIconBox.alpha = 1;
                    mSprIconGold.alpha = 0;
                    mLbMost.text = "x1";
                    if (mSelectItem.info.msg_fry.Work == 0 && item.info.vo_fry.Level < YYCGameConfig.MaxHighLv)//未放养
                    {
                        mObjLvUpInfo.SetActive(true);
                        mSprChuJi.alpha = 0;
                        mSprGaoJi.alpha = 1;
                        // Same cost formula, checked against GaoJi liquid.
                        int value = (int)Mathf.Pow(5, (item.info.vo_fry.Level - 1)) * 4;
                        mLbPeiYangYe.text = string.Format("x{0}", value);
                        if (value <= ItemManager.GetItemCount(YYCGameConfig.Item_GaoJiPeiYangID))
                        {
                            mLbPeiYangYe.color = new Color32(0x01, 0x8A, 0xFF, 0xFF);
                        }
                        else
                        {
                            mLbPeiYangYe.color = Color.red;
                        }
                    }
                    else
                    {
                        mObjLvUpInfo.SetActive(false);
                    }
                }
            }

            //未放养
            if (mSelectItem.info.msg_fry.Work == 0)
            {
                mBtnFangYang.SetActive(true);
                mBtnShouHui.SetActive(false);
                mBtnTiLiam.SetActive(true);
                GameUtils.SetGray(mBtnFangYang, YYCGameManager.WorkCount >= YYCGameManager.FishPoolLvVo.FryNum);
            }
            else
            {
                mBtnFangYang.SetActive(false);
                mBtnShouHui.SetActive(true);
                mBtnTiLiam.SetActive(false);
            }

            if (mFishObj != null)
                Destroy(mFishObj);
            // The model is parented to mFishContent; the other arguments come from the fry's
            // config.
            mFishObj = UI3DModelManager.CreateFishModel(item.info.vo_fry.SourceID, mFishContent, 330,
                item.info.vo_fry.FryScale, item.info.vo_fry.FryFace, item.info.vo_fry.FryAnimSpeed, mLbName,1);
        }
    }

    /// <summary>
    /// Reloads item counts and fry data into the existing slots after sorting, and keeps the
    /// selection on the same fry even if the sort moved it to another slot.
    /// </summary>
    public void RefershFry()
    {
        // The previous selection's data is captured before the slots are overwritten, because the
        // slot object itself may now show a different fry.
        YYCFryInfo _info;
        ItemsVo _itemInfo;
        if (mSelectItem != null)
        {
            _info = mSelectItem.info;
            _itemInfo = mSelectItem.vo_item;
        }
        else
        {
            _info = null;
            _itemInfo = null;
        }

		mItemList[0].SetItemCount(ItemManager.GetItemCount(YYCGameConfig.Item_FeedID));
		mItemList[1].SetItemCount(ItemManager.GetItemCount(YYCGameConfig.Item_ChuJiPeiYangID));
		mItemList[2].SetItemCount(ItemManager.GetItemCount(YYCGameConfig.Item_GaoJiPeiYangID));

        YYCGameManager.SortFryBag();
        for (int i = 0; i < mFryList.Count; i++)
        {
            if (i < YYCGameManager.mFryList.Count)
            {
                mFryList[i].SetFryInfo(YYCGameManager.mFryList[i]);
                // Matched by == against the captured info, so the selection follows the fry only
                // while the manager keeps the same instance. If nothing matches, mSelectItem stays
                // the old slot.
                if (YYCGameManager.mFryList[i] == _info)
                {
					mSelectItem = mFryList[i];
                }
            }
            else
            {
                mFryList[i].SetFryInfo(null);
            }
        }

        mObjBagInfo.SetActive(true);
        mObjNonTip.SetActive(false);
        mGridFish.Reposition();
        mScrollView.ResetPosition();
        //未选中鱼苗时选中第一条道具
        if (_itemInfo != null && mSelectItem == null || mSelectItem.info == null)
            SelectFry(mItemList[0]);
        else
            SelectFry(mSelectItem);

    }

    /// <summary>
    /// Selects the fry slot whose msg_fry equals the given server record; with no match, the
    /// selection is left unchanged.
    /// </summary>
    void SelectFry(tagFryInfo fry)
    {
        foreach (var item in mFryList)
        {
            if (item.info != null)
            {
                if (item.info.msg_fry == fry)
                {
                    SelectFry(item);
                    break;
                }
            }
        }
    }


    /// <summary>
    /// A successful upgrade reply (RetCode 0) reselects the upgraded fry so its level, cost and
    /// buttons are redrawn.
    /// </summary>
    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_S_UPGRADE_FRY:
                {
                    var msg = pack.ToObj<SC_GR_FryUpgrade>();
                    if (msg.RetCode == 0)
                    {
                        SelectFry(msg.FryInfo);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Both events run a full refresh, because item counts also drive the upgrade-cost color.
    /// </summary>
    void OnEventHandle(GameEvent type, object obj)
    {
        switch (type)
        {
            case GameEvent.YYC_FryChange:
            case GameEvent.ItemUpdate:
                RefershFry();
                break;
        }
    }

    /// <summary>
    /// Scales the panel by 1.5 when the 720 layout is off, and registers the three handlers that
    /// OnExit removes.
    /// </summary>
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        NetEventManager.RegisterEvent(NetCmdType.SUB_S_UPGRADE_FRY, OnNetHandle);
        EventManager.RegisterEvent(GameEvent.YYC_FryChange, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.ItemUpdate, OnEventHandle);

        UI3DModelManager.AddUIPanel(mObj, false);
    }

    /// <summary>
    /// Lists the same node names that OnNodeAsset handles, each with an integer; the numbers skip
    /// 17 to 20.
    /// </summary>
    static Dictionary<string, int> abh = new Dictionary<string, int>
	{
        {"bag_info",0},
        {"lb_non_tip",1},
        {"scrollview_bag",2},
		{"grid_item",3},
		{"item_info",4},
		{"fish_content",5},
		{"lb_name",6},
        {"lb_lv",7},
        {"lb_mode",8},
		{"lb_jie",9},
		{"lb_condition",10},
		{"spr_icon_gold",11},
		{"spr_icon_box",12},
		{"lb_most",13},
        {"btn_fy",14},
		{"btn_tl",15},
		{"btn_sh",16},
        {"fishinfo",21},
        {"iteminfo",22},
        {"spr_icon",23},
        {"lb_itemname",24},
        {"lb_itemattr_1",25},
        {"lb_itemtype",26},
        {"lb_number",27},
        {"lb_desc",28},
        {"lvup_info",29},
        {"spr_gaoji",30},
        {"spr_chuji",31},
        {"lb_peiyangye",32},
    };

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "bag_info":
                mObjBagInfo = tf.gameObject;
                break;
            case "lb_non_tip":
                mObjNonTip = tf.gameObject;
                break;
            case "scrollview_bag":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "grid_item":
                mGridFish = tf.GetComponent<UIGrid>();
                break;
            case "item_info":
				// The row template is hidden so that only slots made from it by AddItem appear in
				// the grid.
				item_fry = BindItem<Item_Fry>(tf);
				item_fry.mObj.SetActive(false);
                break;
            case "fish_content":
                mFishContent = tf;
                break;
            case "lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "lb_lv":
                mLbLv = tf.GetComponent<UILabel>();
                break;
            case "lb_mode":
                mLbMode = tf.GetComponent<UILabel>();
                break;
            case "lb_jie":
                mLbJiE = tf.GetComponent<UILabel>();
                break;
            case "lb_condition":
                mLbState = tf.GetComponent<UILabel>();
                break;
            case "spr_icon_gold":
                mSprIconGold = tf.GetComponent<UISprite>();
                break;
            case "spr_icon_box":
                mSprIconBox = tf.GetComponent<UISprite>();
                break;
            case "lb_most":
                mLbMost = tf.GetComponent<UILabel>();
                break;
            case "btn_fy":
                mBtnFangYang = tf.gameObject;
                break;
            case "btn_tl":
                mBtnTiLiam = tf.gameObject;
                break;
            case "btn_sh":
                mBtnShouHui = tf.gameObject;
                break;
            case "fishinfo":
                mObjFishInfo = tf.gameObject;
                break;
            case "iteminfo":
                mObjItemInfo = tf.gameObject;
                break;
            case "spr_icon":
                mItemIcon = tf.GetComponent<UISprite>();
                break;
            case "lb_itemname":
                mItemName = tf.GetComponent<UILabel>();
                break;
            case "lb_itemattr_1":
                mLbAttr1 = tf.GetComponent<UILabel>();
                break;
            case "lb_itemtype":
                mItemType = tf.GetComponent<UILabel>();
                break;
            // The "lb_number" node shows the item's gain-way text, not a count.
            case "lb_number":
                mLbGainWay = tf.GetComponent<UILabel>();
                break;
            case "lb_desc":
                mItemDesc = tf.GetComponent<UILabel>();
                break;
            case "lvup_info":
                mObjLvUpInfo = tf.gameObject;
                break;
            case "spr_gaoji":
                mSprGaoJi = tf.GetComponent<UISprite>();
                break;
            case "spr_chuji":
                mSprChuJi = tf.GetComponent<UISprite>();
                break;
            case "lb_peiyangye":
                mLbPeiYangYe = tf.GetComponent<UILabel>();
                break;
        }
    }

    public override void OnEnter()
    {

    }
    /// <summary>
    /// Removes exactly the handlers that OnNodeLoad registered.
    /// </summary>
    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_S_UPGRADE_FRY, OnNetHandle);
        EventManager.UnRegisterEvent(GameEvent.YYC_FryChange, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.ItemUpdate, OnEventHandle);
    }

    /// <summary>
    /// Rejects a fry whose level is above the pool's allowed level or a pool that is already full.
    /// Otherwise it shows a 10-second loading hint and sends the release request (OperType 1) for
    /// the selected fry's UniqueCode.
    /// </summary>
    void StartFY()//放养
    {
        if (mSelectItem.info.vo_fry.Level > YYCGameManager.FishPoolLvVo.FryLevel)
        {
            Tools.MessageHint("鱼池等级不足");
            return;
        }
        if (YYCGameManager.WorkCount >= YYCGameManager.FishPoolLvVo.FryNum)
        {
            Tools.MessageHint("当前鱼池已满");
            return;
        }
        Tools.ShowLoad("放养中...", 10);
        NetClient.Send(NetCmdType.SUB_C_OPERATE_FRY, new CS_GR_OperateFry
        {
            UniqueCode = mSelectItem.info.msg_fry.UniqueCode,
            OperType = 1,
        });
    }
    /// <summary>
    /// Checks, in order, the type's maximum level, working status and culture-liquid cost. For
    /// example, a type 2 fry at level 2 needs 20 GaoJi liquid. Then it sends the upgrade request
    /// (OperType 7) with a 6-second loading hint.
    /// </summary>
    void StartLvUp()//升级
    {
        if (mSelectItem.info.vo_fry.Level >= (mSelectItem.info.vo_fry.Type == 1 ? YYCGameConfig.MaxLowLv : YYCGameConfig.MaxHighLv))
        {
            Tools.MessageHint("鱼苗等级已达最高上限");
            return;
        }
        if (mSelectItem.info.msg_fry.Work == 1)
        {
            Tools.MessageHint("鱼苗放养中，不能升级");
            return;
        }
        if (mSelectItem.info.vo_fry.Type == 1 && Mathf.Pow(5, (mSelectItem.info.vo_fry.Level - 1)) * 4 > ItemManager.GetItemCount(YYCGameConfig.Item_ChuJiPeiYangID))
        {
            Tools.MessageHint(StringTable.GetString("Tip_133"));
            return;
        }
        if (mSelectItem.info.vo_fry.Type == 2 && Mathf.Pow(5, (mSelectItem.info.vo_fry.Level - 1)) * 4 > ItemManager.GetItemCount(YYCGameConfig.Item_GaoJiPeiYangID))
        {
            Tools.MessageHint(StringTable.GetString("Tip_133"));
            return;
        }
        Tools.ShowLoad("升级中...", 6);
        NetClient.Send(NetCmdType.SUB_C_OPERATE_FRY, new CS_GR_OperateFry
        {
            UniqueCode = mSelectItem.info.msg_fry.UniqueCode,
            OperType = 7,
        });
    }

    /// <summary>
    /// Dispatches on the clicked object's name. Refine opens the refine panel with the selected
    /// fry, and sell-back runs only for a working fry.
    /// </summary>
    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_fy":
                {
                    StartFY();
                }
                break;
            case "btn_tl":
                {
                    var ui = UI.EnterUI<UI_YYC_TiLian>(GameEnum.YYC);
                    ui.InitData(mSelectItem.info);
                }
                break;
            case "btn_sh":
                {
                    if (mSelectItem.info != null)
                    {
                        if (mSelectItem.info.msg_fry.Work == 1)
                        {
                            //售回
                            mSelectItem.info.ShouHui();
                        }
                    }
                }
                break;
            case "btn_levelup":
                StartLvUp();
                break;
        }
    }
}
