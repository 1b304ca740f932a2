/*
 * Builds a two-tab catalogue window from the YYC_FryVo list. OnNodeAsset binds the tab objects,
 * scroll view, grid and a hidden template row as nodes load. InitData sorts the entries, clones
 * one row per entry into the grid, then opens tab 1. SetMenu shows only the rows whose Type equals
 * the tab number. InitData relies on the grid and template that OnNodeAsset binds. Clicking a row
 * opens UI_YYC_FryInfo for that entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_YYC_TuJian : UILayer
{
    public UIScrollView mScrollView = null;

    /// <summary>
    /// Slot 0 belongs to tab 1 and slot 1 to tab 2, because SetMenu compares index with i + 1; the
    /// same holds for mMenuNormal.
    /// </summary>
    public GameObject[] mMenuSelect = new GameObject[2];

    public GameObject[] mMenuNormal = new GameObject[2];

    public UIGrid mGridFish = null;

    public Item_TuJian item_tujian;
    public List<Item_TuJian> mItemList = new List<Item_TuJian>();

    public void InitData()
    {
        var fryvoList = YYCDataManager.GetData<YYC_FryVo>();
        // Comparing every pair (i, j) and swapping when list[i] is larger leaves the list in
        // descending PicID order, sorted in place. For example, [1,2] becomes [2,1] when i=1 and
        // j=0.
        for (var i = 0; i < fryvoList.Count; i++)
            for (var j = 0; j < fryvoList.Count; j++)
            {
                if (fryvoList[i].PicID >fryvoList[j].PicID)
                {
                    var temp = fryvoList[i];
                    fryvoList[i] = fryvoList[j];
                    fryvoList[j] = temp;
                }
            }
        Item_TuJian item;
        foreach (var  fryvo in fryvoList)
        {
            // Each row is a clone of the hidden template, parented under the grid.
            item = AddItem<Item_TuJian>(item_tujian, mGridFish.transform);
            item.InitData(fryvo);
            mItemList.Add(item);
        }
        SetMenu(1);
    }
    public void SetMenu(int index)
    {
        // Tab numbers start at 1. An index other than 1 or 2 shows both tabs as unselected and
        // hides every row.
        for (var i = 0; i < mMenuSelect.Length; i++)
        {
            mMenuSelect[i].SetActive(index == i + 1);
            mMenuNormal[i].SetActive(index != i + 1);
        }
        foreach (var item in mItemList)
        {
            item.mObj.SetActive(item.vo.Type== index);
        }
        // The grid is laid out again after rows are hidden so the visible rows close the gaps, and
        // the scroll view position is reset.
        mGridFish.Reposition();
        mScrollView.ResetPosition();
    }
    public override void OnNodeLoad()
    {
        // Outside the 720 UI setting, the whole layer is drawn at 1.5 times its size.
        if (!GameConfig.IsUI720)
           transform.localScale= Vector3.one*1.5f;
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
            case "btn_close":
                Close();
                break;
            case "menu_putong":
                SetMenu(1);
                break;
            case "menu_gaoji":
                SetMenu(2);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "menu_putong_select":
                mMenuSelect[0] = tf.gameObject;
                break;
            case "menu_gaoji_select":
                mMenuSelect[1] = tf.gameObject;
                break;
            case "menu_putong":
                mMenuNormal[0] = tf.gameObject;
                break;
            case "menu_gaoji":
                mMenuNormal[1] = tf.gameObject;
                break;
            case "scrollview_info":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "grid_fish":
                mGridFish = tf.GetComponent<UIGrid>();
                break;
            case "fishinfo":
                item_tujian = BindItem<Item_TuJian>(tf);
                // The template stays hidden and only serves as the source for cloned rows.
                item_tujian.mObj.SetActive(false);
                break;
        }
    }

    public class Item_TuJian : UIItem
    {
        public UILabel mLbName = null;

        public UILabel mLbGain = null;

        public UISprite mSprFish = null;
        public YYC_FryVo vo;
        public void InitData(YYC_FryVo vo)
        {
            this.vo = vo;
            mLbName.text = StringTable.GetString(this.vo.Name);
            mSprFish.spriteName =this.vo.IconID;
            mSprFish.MakePixelPerfect();
            mLbGain.text = string.Format("{0}级",this.vo.Level);
        }
        public override void OnButtonClick(GameObject obj)
        {
            // Only a click on the row's root object opens the detail view for this entry.
            if (mObj == obj)
            {
                UI.EnterUI<UI_YYC_FryInfo>(GameEnum.YYC).InitData(vo);
            }
        }
        public override void OnNodeAsset(string name, Transform tf)
        {
            switch (name)
            {
                case "item_lb_name":
                    mLbName = tf.GetComponent<UILabel>();
                    break;
                case "item_spr_fish":
                    mSprFish = tf.GetComponent<UISprite>();
                    break;
                case "item_lb_count":
                    mLbGain = tf.GetComponent<UILabel>();
                    break;
            }
        }
    }
}
