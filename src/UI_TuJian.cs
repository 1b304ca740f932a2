/*
 *图鉴
 **/
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

#region  谱子
public partial class UI_TuJian : UILayer
{
	public UIScrollView mScrollView;
	public UIGrid mGridFish;
	public UIGrid mGridLauncher;
	public GameObject mItemFish;
	public GameObject mItemLauncher;

}
#endregion
public partial class UI_TuJian : UILayer
{
    /// <summary>
    /// Room whose entries are listed; InitData sets it and the fish builders read it.
    /// </summary>
    uint mRoomID;
    public GameObject[] mMenuSelect = new GameObject[2];
    public GameObject[] mMenuNormal = new GameObject[2];

    /// <summary>
    /// Cached item lists per tab, built the first time each tab opens. The two fish lists share
    /// mGridFish.
    /// </summary>
    public List<Item_TuJian_Fish> mItemPuTongList = new List<Item_TuJian_Fish>();
    public List<Item_TuJian_Fish> mItemTeShuList = new List<Item_TuJian_Fish>();
    public List<Item_TuJian_Launcher> mItemLauncherList = new List<Item_TuJian_Launcher>();
    /// <summary>
    /// The room is stored before SetMenu so the first build filters by it; index picks the opening
    /// tab.
    /// </summary>
    public void InitData(uint room, int index)
    {
        mRoomID = room;
        SetMenu(index);
    }

    /// <summary>
    /// Tabs 0 and 1 show fish of types 1 and 2 by toggling their items inside the shared grid, and
    /// tab 2 shows the launcher grid. Each list is built when its tab first opens and kept
    /// afterwards.
    /// </summary>
    public void SetMenu(int index)
    {
        for (int i = 0; i < mMenuSelect.Length; ++i)
        {
            mMenuSelect[i].SetActive(i == index);
            mMenuNormal[i].SetActive(i != index);
        }
        //设置列表对应
        foreach (Item_TuJian_Fish item in mItemPuTongList)
        {
            item.gameObject.SetActive(index == 0);
        }
        //设置列表对应
        foreach (Item_TuJian_Fish item in mItemTeShuList)
        {
            item.gameObject.SetActive(index == 1);
        }

        mGridLauncher.gameObject.SetActive(index == 2);
                    switch (index)
                    {
                        case 0:
                            if (mItemPuTongList.Count == 0)
                            {
                                InitData_PuTong();
                            }
                                // After changing which fish items are active, the grid is
                                // repositioned and the scroll view is reset to its starting
                                // position.
                                mGridFish.Reposition();
                            mScrollView.ResetPosition();
                            break;
                        case 1:
                            if (mItemTeShuList.Count == 0)
                            {
                                InitData_TeShu();
                            }
                            mGridFish.Reposition();
                            mScrollView.ResetPosition();
                            break;
                        case 2:
                            if (mItemLauncherList.Count == 0)
                            {
                                InitData_Launcher();
                            }
                            break;
                    }
    }

    /// <summary>
    /// Adds a view for each fish book entry of type 1 whose Room contains the current room.
    /// </summary>
    void InitData_PuTong()
    {
        Item_TuJian_Fish item;
        foreach (FishBookVo vo in SingleTon<FishConfig>.Instance.mFishBookConf.Values)
        {
            if (Utility.Contains(vo.Room, mRoomID) && vo.Type == 1)
            {
                item = AddItem<Item_TuJian_Fish>(mItemFish, mGridFish.transform);
                item.InitData(vo);
                mItemPuTongList.Add(item);
            }
        }
    }

    /// <summary>
    /// Same room filter as InitData_PuTong, but for type 2 entries.
    /// </summary>
    void InitData_TeShu()
    {
        Item_TuJian_Fish item;
        foreach (FishBookVo vo in SingleTon<FishConfig>.Instance.mFishBookConf.Values)
        {
            if (Utility.Contains(vo.Room, mRoomID) && vo.Type == 2)
            {
                item = AddItem<Item_TuJian_Fish>(mItemFish, mGridFish.transform);
                item.InitData(vo);
                mItemTeShuList.Add(item);
            }
        }
    }

    /// <summary>
    /// Lists every launcher book entry with no room filter.
    /// </summary>
    void InitData_Launcher()
    {
        Item_TuJian_Launcher item;
        foreach (LauncherBookVo vo in SingleTon<FishConfig>.Instance.mLauncherBookConf.Values)
        {
            item = AddItem<Item_TuJian_Launcher>(mItemLauncher, mGridLauncher.transform);
            item.InitData(vo);
            mItemLauncherList.Add(item);
        }
    }


    public override void OnNodeLoad()
    {
        // Scales up 1.5 times outside the 720 layout.
        if (!GameConfig.IsUI720)
        {
            transform.localScale = Vector3.one * 1.5f;
        }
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
                SetMenu(0);
                break;
            case "menu_teshu":
                SetMenu(1);
                break;
            case "menu_paotai":
                SetMenu(2);
                break;
        }
    }

    /// <summary>
    /// Binds named children; both item templates are hidden at load, so only their clones show.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "menu_putong_select":
                mMenuSelect[0] = tf.gameObject;
                break;
            case "menu_putong":
                mMenuNormal[0] = tf.gameObject;
                break;
            case "menu_teshu_select":
                mMenuSelect[1] = tf.gameObject;
                break;
            case "menu_teshu":
                mMenuNormal[1] = tf.gameObject;
                break;
            case "scrollview_info":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "grid_fish":
                mGridFish = tf.GetComponent<UIGrid>();
                break;
            case "grid_launcher":
                mGridLauncher = tf.GetComponent<UIGrid>();
                break;
            case "item_fish":
                mItemFish = tf.gameObject;
                mItemFish.SetActive(false);
                break;
            case "item_launcher":
                mItemLauncher = tf.gameObject;
                mItemLauncher.SetActive(false);
                break;
        }
    }
}
