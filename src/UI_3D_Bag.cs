/*
 * Shows a pop-up panel above the local player's launcher with two lists: the bag items the player
 * holds and every launcher the room offers. The static members keep one shared panel instance,
 * which SetShow creates on demand, Clear destroys, and the global switch in SetEnabled can veto.
 * Each Show rebuilds both lists from the item model and room data, reusing pooled rows and hiding
 * spare ones. Each launcher row works out its own lock state. Clicking an unlocked row asks the
 * server to switch launchers; clicking a locked row opens a recharge prompt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_3D_Bag : UILayer
{
    /// <summary>
    /// Shared panel instance, created lazily by SetShow and reset to null by Clear.
    /// </summary>
    public static UI_3D_Bag ui;

    /// <summary>
    /// Global switch checked by SetShow; while false, the panel can never be opened.
    /// </summary>
    public static bool mIsLcrListEnabled = true;

    // item信息
    public Item_GetAward item_info;
    public UIGrid mGridItem;
    public UIScrollView mScrollViewItem;
    // launcher信息
    public UIGrid mGridLauncher;
    public ItemLauncher item_launcher;

    /// <summary>
    /// Row pools kept across shows; rows are reused by index and spare ones are deactivated, never
    /// destroyed.
    /// </summary>
    public List<Item_GetAward> mItemList = new List<Item_GetAward>();
    public List<ItemLauncher> mLauncherList = new List<ItemLauncher>();

    public bool mIsAutoHide;
    public bool mIsShow;
    /// <summary>
    /// Seconds since the last Show, used by Update to ignore early mouse releases.
    /// </summary>
    private float _hide_time;

    /// <summary>
    /// Turning the switch off also hides a panel that is already open; turning it on shows nothing
    /// by itself.
    /// </summary>
    public static void SetEnabled(bool is_enabled)
    {
        mIsLcrListEnabled = is_enabled;

        if (!mIsLcrListEnabled)
        {
            if (ui != null) ui.Hide();
        }
    }

    public static bool IsShow
    {
        get
        {
            return (ui != null) && ui.mIsShow;
        }
    }

    /// <summary>
    /// Showing needs a choice of launchers, so with a single launcher the call does nothing, and an
    /// open panel is not hidden either.
    /// </summary>
    public static void SetShow(bool is_show, bool auto_hide)
    {
        if (!mIsLcrListEnabled)
        {
            return;
        }
        if (is_show)
        {
            // For example, 1 normal plus 1 active launcher gives 2, so the panel opens; 1 plus 0
            // gives 1, so it stays closed.
            if (SingleTon<SceneLogic>.Instance.RoomVo.Launchers.Length + SingleTon<SceneLogic>.Instance.RoomVo.ActiveLaunchers.Length > 1)
            {
                if (ui == null) ui = UI.EnterUI<UI_3D_Bag>(GameEnum.Fish_3D);
                ui.Show(auto_hide);
            }
        }
        else
        {
            if (ui != null) ui.Hide();
        }
    }

    /// <summary>
    /// Closes the panel and drops the reference, so the next SetShow builds a fresh instance.
    /// </summary>
    public static void Clear()
    {
        if (ui != null)
        {
            ui.Close();
            ui = null;
        }
    }

    /// <summary>
    /// Lists are rebuilt before the tween starts. The panel starts at the launcher's UI position
    /// and rises 320 units while scaling up over 0.3 seconds.
    /// </summary>
    public void Show(bool autoHide = true)
    {
        mIsShow = true;
        InitData();
        mIsAutoHide = autoHide;
        Vector3 pos = SingleTon<SceneLogic>.Instance.PlayerMgr.MySelf.Launcher.LauncherUIPos;
        mTf.localPosition = pos;
        TweenScale.Begin(mObj, 0.3f, GameConfig.InitScale);
        TweenPosition.Begin(mObj, 0.3f, pos + new Vector3(0, 320, 0));
        mObj.SetActive(true);
        _hide_time = 0;
    }

    /// <summary>
    /// The object stays active and is only scaled to zero and moved back onto the launcher. Show
    /// later tweens the same object open again.
    /// </summary>
    public void Hide()
    {
        mIsShow = false;
        TweenScale.Begin(mObj, 0.3f, Vector3.zero);
        TweenPosition.Begin(mObj, 0.3f, SingleTon<SceneLogic>.Instance.PlayerMgr.MySelf.Launcher.LauncherUIPos);
    }

    /// <summary>
    /// Fills the item grid first, then the launcher grid, and repositions each grid once its rows
    /// are set.
    /// </summary>
    private void InitData()
    {
        Item_GetAward item;
        int i = 0;

        // item list
        foreach (ItemCachInfo item_cach in SingleTon<RoleItemModel>.Instance.ItemMap.Values)
        {
            // Empty stacks get no row. Because i counts only shown rows, 5 pooled rows with 3
            // non-empty items reuse rows 0 to 2 and hide rows 3 and 4.
            if (item_cach.Count <= 0) continue;

            if (i < mItemList.Count)
            {
                item = mItemList[i];
                item.gameObject.SetActive(true);
            }
            else
            {
                item = GameObject.Instantiate(item_info, mGridItem.transform);
                item.gameObject.SetActive(true);
                mItemList.Add(item);
            }

            item.BindClickInfo();          
            i++;
            item.InitData(StaticMn.Get(SingleTon<FishConfig>.Instance.Itemconf, item_cach.itemCfgID), item_cach.Count, false);
        }
        for (; i < mItemList.Count; i++)
        {
            mItemList[i].gameObject.SetActive(false);
        }
        mGridItem.Reposition();

        uint cur_lcr_id = SingleTon<SceneLogic>.Instance.PlayerMgr.MySelf.Launcher.Vo.LrCfgID;
        // Room launchers come first, then active ones, so index j in this list matches row j in
        // the pool.
        List<uint> all_lrc_id = new List<uint>(SingleTon<SceneLogic>.Instance.RoomVo.Launchers);
        foreach (uint active_lrc in SingleTon<SceneLogic>.Instance.RoomVo.ActiveLaunchers)
        {
            all_lrc_id.Add(active_lrc);
        }
        ItemLauncher ilnc = null;
        for (int j = 0; j < all_lrc_id.Count; j++)
        {
            if (j >= mLauncherList.Count)
            {
                ilnc = AddItem(item_launcher, mGridLauncher.transform);
                mLauncherList.Add(ilnc);
            }
            else
            {
                ilnc = mLauncherList[j];
                ilnc.mObj.SetActive(true);
            }
            // InitData clears the selection, so the highlight set just below must come after it.
            ilnc.InitData(this, all_lrc_id[j]);
            // Only the row whose id equals the player's current launcher config id is highlighted.
            if (all_lrc_id[j] == cur_lcr_id)
            {
                ilnc.SetSelect(true);
            }
            else
            {
                ilnc.SetSelect(false);
            }
        }
        for (int j = all_lrc_id.Count; j < mLauncherList.Count; j++)
        {
            mLauncherList[j].mObj.SetActive(false);
        }
        mGridLauncher.Reposition();
    }

    void Update()
    {
        if (mIsShow)
        {
            _hide_time += Time.deltaTime;
            // A mouse release in the first second after Show never closes the panel.
            if (_hide_time > 1.0f && Input.GetMouseButtonUp(0))
            {
                // The panel closes only when the release lands on empty space or on the UI root
                // itself, not on another widget.
                if ((UICamera.hoveredObject == null) || (UICamera.hoveredObject == UI.UIRoot.gameObject))
                {
                    Hide();
                }
            }
        }
    }

    public override void OnNodeLoad()
    {
        // Starts at zero scale, so the panel is invisible until Show tweens it up.
        mTf.localScale = Vector3.zero;
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "_box_bg":
                Hide();
                break;
        }
    }

    /// <summary>
    /// Binds child nodes by name. Both row templates are hidden at once, and their clones are
    /// activated as rows are used.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            // item_info
            case "item_item":
                item_info = tf.GetComponent<Item_GetAward>();
                item_info.gameObject.SetActive(false);
                break;
            case "grid_bag":
                mGridItem = tf.GetComponent<UIGrid>();
                break;
            case "scrollview_bag":
                mScrollViewItem = tf.GetComponent<UIScrollView>();
                break;
            // launcher
            case "grid_launcher":
                mGridLauncher = tf.GetComponent<UIGrid>();
                break;
            case "item_launcher":
                item_launcher = BindItem<ItemLauncher>(tf);
                item_launcher.mObj.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// One launcher row. It keeps a back reference to the panel so a click can close it.
    /// </summary>
    public class ItemLauncher : UIItem
    {
        public UISprite mSprIcon;
        public UISprite mSprSelect;
        public UILabel mLbLock;
        public UISprite mSprLock;

        public UI_3D_Bag ui;
        public LauncherVo mVo;
        public bool mIsUnLock;

        public void InitData(UI_3D_Bag ui, uint lcr_id)
        {
            this.ui = ui;
            mVo = LauncherManager.FindLauncherMin(lcr_id);
            // Active launchers unlock when the player's member level is at least the launcher's
            // VIP level.
            if (mVo.IsActive)
            {
                mIsUnLock = mVo.VIPLevel <= RoleInfoModel.Self.MemberOrder;
            }
            else
            {
                // Other launchers unlock while the value StaticMn.Get returns for this id from
                // FishGameManager.mDicLauncher is later than the local time.
                mIsUnLock = StaticMn.Get(FishGameManager.mDicLauncher, lcr_id) > TimeManager.LocalTime;
            }
            mSprIcon.spriteName = mVo.Icon;
            if (mIsUnLock)
            {
                mLbLock.alpha   = 0;
            }
            else
            {
                // This one fixed id gets its own lock text and icon instead of the VIP-based ones.
                if (!mVo.IsActive && mVo.LrCfgID == 671u)
                {
                    mLbLock.alpha   = 1;
                    mLbLock.text    = "招财猫解锁";
                    mSprLock.spriteName = "icon_cat";
                }
                else
                {
                    mLbLock.alpha   = 1;
                    // VIPLevel indexes both ConstValue arrays, so it must be within their bounds.
                    mLbLock.text    = string.Format("{0}解锁", ConstValue.VIPName[mVo.VIPLevel]);
                    mSprLock.spriteName = ConstValue.VIPImg[mVo.VIPLevel];
                }
            }
            SetSelect(false);
        }

        public void SetSelect(bool is_select)
        {
            if (is_select)
            {
                mSprSelect.alpha = 1;
            }
            else
            {
                mSprSelect.alpha = 0;
            }
        }

        public override void OnButtonClick(GameObject obj)
        {
            if (mIsUnLock)
            {
                if (SingleTon<SceneLogic>.Instance.IsLOOKGuster)
                {
                    return;
                }
                // A zero highlight alpha means this is not the current launcher. Clicking the
                // current one only hides the panel without sending a request.
                if (mSprSelect.alpha == 0)
                {
                    byte level_id = SingleTon<SceneLogic>.Instance.PlayerMgr.MySelf.Launcher.Vo.Level;
                    // The current launcher level is kept, so only the launcher type changes.
                    SingleTon<FishNetAPI>.Instance.ChangeLauncher(mVo.LrCfgID, level_id);
                    SingleTon<SceneLogic>.Instance.PlayerMgr.MySelf.Launcher.IsSettingLCR = true;
                }
                ui.Hide();
            }
            else if (mVo.IsActive)
            {
                PayItem pay_item = ShopManager.GetPayByVIP(mVo.VIPLevel);
                if (pay_item != null)
                {
                    UI.EnterUI<UI_QuickRecharge>(GameEnum.All).InitData(2, pay_item, null);
                }
                else
                {
                    MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox(string.Format("需要{0}会员才可使用", ConstValue.VIPName[mVo.VIPLevel]), 0f);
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
                case "item_spr_select":
                    mSprSelect = tf.GetComponent<UISprite>();
                    break;
                case "item_lb_lock":
                    mLbLock = tf.GetComponent<UILabel>();
                    break;
                case "item_spr_lock":
                    mSprLock = tf.GetComponent<UISprite>();
                    break;
            }
        }
    }
}
