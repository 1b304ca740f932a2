/*
 * Lets the player pick one idle fry from the shared fry list in YYCGameManager and returns it
 * through a callback. One InitData overload filters by type value, an exclusion list and the
 * per-type max level, and preselects a default. The other overload lists every idle fry up to a
 * given level. Each Item_Fry entry toggles selection through SelectFry, which keeps at most one
 * entry marked. The OK button closes the window, then calls the callback with the selected fry or
 * null.
 */
using System;
using System.Collections.Generic;
using SGProto;

public class UI_YYC_SelectFry : UILayer
{
    public UIScrollView mScrollView;

    public UIGrid mGridFish;

    public Item_Fry item_fry;

    /// <summary>
    /// Invoked once when OK is pressed; it receives null when nothing is selected.
    /// </summary>
    public VoidCall<YYCFryInfo> mCall;

    public List<Item_Fry> mItemList = new List<Item_Fry>();
    /// <summary>
    /// The single selected entry, or null. SelectFry keeps its mark in sync.
    /// </summary>
    public Item_Fry mSelectItem;

    /// <summary>
    /// Lists a fry only if all of these hold: it is idle (Work == 0); its TypeVal matches type_val,
    /// or type_val is int.MaxValue to allow any type; it is not in exclude; and its level is below
    /// the highest config level for its type. exclude must not be null, because Contains is called
    /// on it. The entry whose info equals def is preselected, so a def that gets filtered out
    /// leaves nothing selected.
    /// </summary>
    public void InitData(VoidCall<YYCFryInfo> call,int type_val, YYCFryInfo def,List<YYCFryInfo> exclude)
    {
        mCall = call;
        // Sorts the shared list before it is read, so entries appear in that order.
        YYCGameManager.SortFry();
        Item_Fry item;
        int max_low_lv = 0;
        int max_height_lv = 0;
        var fry_all = YYCDataManager.GetData<YYC_FryVo>();
        foreach(var vo in fry_all)
        {
            if(vo.Type == 1)
            {
                if(max_low_lv < vo.Level)
                {
                    max_low_lv = vo.Level;
                }
            }
            else
            {
                if(max_height_lv < vo.Level)
                {
                    max_height_lv = vo.Level;
                }
            }
        }
        foreach (var info in YYCGameManager.mFryList)
        {
            if (info.msg_fry.Work == 0)
            {
                if(type_val == int.MaxValue || info.TypeVal == type_val)
                {
                    if(!exclude.Contains(info))
                    {
                        if (info.vo_fry.Type == 1)
                        {
                            // Fries already at their type's highest level are skipped. Type 1 is
                            // compared with the low-tier max and every other type with the
                            // high-tier max.
                            if (info.vo_fry.Level >= max_low_lv)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (info.vo_fry.Level >= max_height_lv)
                            {
                                continue;
                            }
                        }
                        item = AddItem<Item_Fry>(item_fry, mGridFish.transform);
                        item.InitData(this, info);
                        if (info == def)
                        {
                            this.SelectFry(item);
                        }
                    }
                }
            }
        }
        mGridFish.Reposition();
        mScrollView.ResetPosition();
    }

    /// <summary>
    /// Lists every idle fry whose level is at most max_lv, with no type filter, exclusion or
    /// preselection, after SortFryBag orders the list.
    /// </summary>
    public void InitData(VoidCall<YYCFryInfo> call,int max_lv)
    {
        mCall = call;
        YYCGameManager.SortFryBag();
        Item_Fry item;
        foreach(var info in YYCGameManager.mFryList)
        {
            if(info.msg_fry.Work == 0 && info.vo_fry.Level <= max_lv)
            {
                item = AddItem<Item_Fry>(item_fry, mGridFish.transform);
                item.InitData(this, info);
            }
        }
        mGridFish.Reposition();
        mScrollView.ResetPosition();
    }

    /// <summary>
    /// Clears the mark on the previous entry before marking the new one. Passing null only
    /// deselects.
    /// </summary>
    public void SelectFry(Item_Fry item)
    {
        if(mSelectItem != null)
        {
            mSelectItem.SetSelect(false);
        }
        mSelectItem = item;
        if(mSelectItem != null)
        {
            mSelectItem.SetSelect(true);
        }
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
        switch (obj.name)
        {
            case "btn_close":
                this.Close();
                break;
            case "btn_ok":
                // The window is closed before the callback is invoked with the selected fry or
                // null.
                Close();
                if (mSelectItem != null)
                {
                    mCall(mSelectItem.info);
                }
                else
                {
                    mCall(null);
                }
                break;
        }
    }

    public override void OnNodeAsset(string name, UnityEngine.Transform tf)
    {
        switch (name)
        {
            case "scrollview":
                this.mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "grid_fish":
                this.mGridFish = tf.GetComponent<UIGrid>();
                break;
            case "item_fish":
                this.item_fry = BindItem<Item_Fry>(tf);
                // Template hidden; AddItem clones it for each listed fry.
                this.item_fry.mObj.SetActive(false);
                break;
        }
    }

    public class Item_Fry : UIItem
    {
        public UISprite mSprIcon;

        public UILabel mLbCount;

        public UnityEngine.GameObject mObjSelect;

        public UILabel mLbLv;

        public UI_YYC_SelectFry ui;

        public YYCFryInfo info;

        /// <summary>
        /// Every entry shows x1 and the fry's level, and starts unselected.
        /// </summary>
        public void InitData(UI_YYC_SelectFry ui,YYCFryInfo info)
        {
            this.ui = ui;
            this.info = info;
            mSprIcon.spriteName = this.info.vo_fry.IconID;
            mLbLv.text = string.Format("{0}级", this.info.vo_fry.Level);
            mLbCount.text = "x1";
            SetSelect(false);
        }

        public void SetSelect(bool is_select)
        {
            mObjSelect.SetActive(is_select);
        }

        /// <summary>
        /// Clicking a marked entry deselects it through SelectFry(null). Clicking an unmarked one
        /// selects it, and SelectFry clears the previous mark.
        /// </summary>
        public override void OnButtonClick(UnityEngine.GameObject obj)
        {
            if(mObj == obj)
            {
                if(mObjSelect.activeSelf)
                {
                    ui.SelectFry(null);
                }
                else
                {
                    ui.SelectFry(this);
                }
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
                case "item_spr_gou":
                    this.mObjSelect = tf.gameObject;
                    break;
                case "item_lb_level":
                    this.mLbLv = tf.GetComponent<UILabel>();
                    break;
            }
        }
    }
}
