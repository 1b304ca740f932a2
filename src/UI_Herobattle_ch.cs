/*
 * Builds the screen where the player picks a hero and a table before sitting down in a hero boss
 * room. InitData fills a hero list, a row of hero cards and a table grid from config and the
 * current roles, then selects a hero and opens the table tab. A click on a table or on quick-go
 * goes to SelectTable. SelectTable then sits at once, opens UI_hero_change with ChangeHero as its
 * callback, or calls ChangeHero directly, which sends a set-hero request. The reply, handled in
 * OnNetHandle, stores the hero and then sits at the remembered mSelectTable. Table enter and leave
 * events redraw one table's seats, and the table scroll position is saved per previous server in a
 * static dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Herobattle_ch : UILayer
{
    public Item_HeroInfo item_heroinfo;
    public UIGrid mGridHeroInfo;

    public Item_GetAward item_cardinfo;
    public UIGrid mGridCard;
    public GameObject mObjHeroInfo;
    public UILabel mLbHeroName;
    public UILabel mLbMulRate;
    public Item_GetAward item_award;
    public UIGrid mGridAward;

    public GameObject mObjTableInfo;
    public Item_TableInfo item_table;
    public UIScrollView mScrollViewTable;
    public UIGrid mGridTable;

    /// <summary>
    /// Index 0 is the table tab and index 1 the hero tab, as OnNodeAsset fills them and SetMenu
    /// reads them.
    /// </summary>
    public GameObject[] mMenuSelect = new GameObject[2];
    public GameObject[] mMenuNormal = new GameObject[2];

    public List<Item_HeroInfo> mHeroList = new List<Item_HeroInfo>();
    public List<Item_GetAward> mCardList = new List<Item_GetAward>();
    public List<Item_TableInfo> mTableList = new List<Item_TableInfo>();
    /// <summary>
    /// Pool of award icons reused by SetHero; icons are hidden, not destroyed, when fewer drops are
    /// shown.
    /// </summary>
    private List<Item_GetAward> mItemAwardList = new List<Item_GetAward>();


    /// <summary>
    /// Table the player chose last, or 255 from the quick-go button; it is read again when the
    /// set-hero reply arrives.
    /// </summary>
    public ushort mSelectTable;

    public void InitData()
    {
        // Exchange sort of the hero rooms in ascending Worth, e.g. worths 300, 100, 200 become
        // 100, 200, 300.
        List<HeroRoomVo> tempList = new List<HeroRoomVo>(SingleTon<FishConfig>.Instance.mHeroRooms.Values);
        for (int i = 0; i < tempList.Count; i++)
        {
            for (int j = i + 1; j < tempList.Count; j++)
            {
                if (tempList[i].Worth > tempList[j].Worth)
                {
                    var temp = tempList[i];
                    tempList[i] = tempList[j];
                    tempList[j] = temp;
                }
            }
        }
        Item_HeroInfo first_hero = null;
        foreach (var vo_room in tempList)
        {
            ItemsVo vo_item = StaticMn.Get(SingleTon<FishConfig>.Instance.Itemconf, vo_room.CfgID);
            Item_HeroInfo item = this.AddItem<Item_HeroInfo>(item_heroinfo, mGridHeroInfo.transform);
            // The room whose CfgID equals HeroBossManager.HeroID is passed as in battle; the item
            // also requires an owned card before it shows the battle tip.
            item.InitData(this, vo_item, vo_room, vo_room.CfgID == HeroBossManager.HeroID);
            if (vo_room.CfgID == HeroBossManager.HeroID)
            {
                first_hero = item;
            }
            mHeroList.Add(item);

            Item_GetAward item_card = GameObject.Instantiate(item_cardinfo, mGridCard.transform);
            item_card.gameObject.SetActive(true);
            item_card.vo_item = vo_item;
            item_card.mCount = ItemManager.GetItemCount(vo_item.CfgID);
            item_card.mSprIcon.spriteName = vo_item.ItemIcon;
            // vo_item was fetched with vo_room.CfgID, so this is the same count as mCount; with
            // none owned the label is hidden by zero alpha.
            if (ItemManager.GetItemCount(vo_room.CfgID) > 0)
            {
                item_card.mLbName.text = ItemManager.GetItemCount(vo_room.CfgID).ToString();
            }
            else
            {
                item_card.mLbName.alpha = 0;
            }
            item_card.BindClickInfo();
            mCardList.Add(item_card);
        }
        mGridHeroInfo.Reposition();
        mGridCard.Reposition();

        Item_TableInfo table_item;
        // Seat grid of TableCount by ChairCount, where false means the seat is empty.
        bool[][] seat_list = new bool[RoleManager.TableCount][];
        for (int i = 0; i < RoleManager.TableCount; i++)
        {
            seat_list[i] = new bool[RoleManager.ChairCount];
        }

        //初始化座位
        foreach (var role in RoleManager.dic_role.Values)
        {
            // Only roles in a status other than free, look-on or null take a seat; their TableID
            // and ChairSeat must lie inside the grid or the index throws.
            if (role.UserStatus != EnumUserStats.US_FREE && role.UserStatus != EnumUserStats.US_LOOKON && role.UserStatus != EnumUserStats.US_NULL)
            {
                seat_list[role.TableID][role.ChairSeat] = true;
            }
        }

        for (ushort i = 0; i < RoleManager.TableCount; i++)
        {
            table_item = this.AddItem<Item_TableInfo>(item_table, mGridTable.transform);
            table_item.InitDate(this, i, seat_list[i]);
            mTableList.Add(table_item);
        }
        mGridTable.Reposition();

        // Falls back to the first listed hero when none is in battle; with no hero rooms at all,
        // mHeroList[0] throws.
        if (first_hero == null)
        {
            first_hero = mHeroList[0];
        }
        SetHero(first_hero);
        // The table tab is always the one shown first.
        SetMenu(0);
    }
    private void SetMenu(int index)
    {
        // Exactly one tab shows its selected look; index 0 shows the table panel and 1 the hero
        // panel.
        for (int i = 0; i < mMenuSelect.Length; i++)
        {
            mMenuSelect[i].SetActive(i == index);
            mMenuNormal[i].SetActive(i != index);
        }
        mObjTableInfo.SetActive(index == 0);
        mObjHeroInfo.SetActive(index == 1);
    }

    public void SetHero(Item_HeroInfo item)
    {
        // mSelectHero is null before the first call, so there is nothing to deselect then.
        if (mSelectHero != null)
        {
            mSelectHero.SetSelect(false);
        }
        mSelectHero = item;
        mSelectHero.SetSelect(true);

        mLbHeroName.text = StringTable.GetString(mSelectHero.vo_hero.Name);
        int[] multiple_list = mSelectHero.vo_room.MultipleList;
        // Shows one number when the first and last multiples match, else a range, e.g. {1, 5, 10}
        // gives "1-10"; the list must not be empty.
        if (multiple_list[0] == multiple_list[multiple_list.Length - 1])
        {
            mLbMulRate.text = multiple_list[0].ToString();
        }
        else
        {
            mLbMulRate.text = string.Format("{0}-{1}", multiple_list[0], multiple_list[multiple_list.Length - 1]);
        }

        // Hides every pooled icon, then reuses them in order and creates more only as needed, e.g.
        // 3 pooled and 5 drops reuse 3 and add 2; a later hero with 2 drops leaves 3 hidden.
        foreach (var item_award in mItemAwardList)
        {
            item_award.gameObject.SetActive(false);
        }
        Item_GetAward item_award2;
        for (int i = 0; i < mSelectHero.vo_room.DropList.Length; i++)
        {
            if (mItemAwardList.Count > i)
            {
                item_award2 = mItemAwardList[i];
            }
            else
            {
                item_award2 = GameObject.Instantiate(item_award, mGridAward.transform);
                mItemAwardList.Add(item_award2);
            }
            item_award2.gameObject.SetActive(true);
            item_award2.InitData(StaticMn.Get(SingleTon<FishConfig>.Instance.Itemconf, (uint)mSelectHero.vo_room.DropList[i]), -1, false);
            item_award2.BindClickInfo();
        }
        mGridAward.Reposition();
    }

    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            // Reply to the request sent by ChangeHero: it clears the loading view, stores the hero
            // and its dead time, then sits at the table chosen before the request.
            case NetCmdType.SUB_GR_SET_GAME_HERO:
                Tools.HideLoad();
                CMD_GR_SetGameHeroRet cmd = pack.ToObj<CMD_GR_SetGameHeroRet>();
                HeroBossManager.HeroID = cmd.HeroID;
                HeroBossManager.DeadTime = cmd.DeadTime;
                Sit(mSelectTable);
                break;
        }
    }
    private void OnEventHandle(GameEvent type, object obj)
    {
        switch (type)
        {
            case GameEvent.NetDisconnect:
                Close();
                break;
            // Rebuilds this table's seats from every role RoleManager lists for it, with no status
            // filter unlike InitData; if the entering role is the local user, the hero boss is
            // entered.
            case GameEvent.UserEnterTable:
                RoleInfo role = obj as RoleInfo;
                List<RoleInfo> list = RoleManager.GetRoleByTable(role.TableID);
                bool[] seat_list = new bool[RoleManager.ChairCount];
                foreach (var item in list)
                {
                    seat_list[item.ChairSeat] = true;
                }
                mTableList[role.TableID].SetState(seat_list);
                if (role.UserID == UserManager.UserID)
                {
                    HeroBossManager.EnterHeroBoss();
                }
                break;
            // The leaving role is skipped by reference, so its seat shows empty even if
            // GetRoleByTable still returns it.
            case GameEvent.UserLeaveTable:
                RoleInfo role2 = obj as RoleInfo;
                List<RoleInfo> list2 = RoleManager.GetRoleByTable(role2.TableID);
                bool[] seat_list2 = new bool[RoleManager.ChairCount];
                foreach (var item in list2)
                {
                    if (role2 != item)
                    {
                        seat_list2[item.ChairSeat] = true;
                    }

                }
                mTableList[role2.TableID].SetState(seat_list2);
                break;
        }
    }
    public override void OnNodeLoad()
    {
        // Layouts other than 720 scale the whole layer by 1.5.
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }

        // Each registration here is undone in OnExit.
        NetEventManager.RegisterEvent(NetCmdType.SUB_GR_SET_GAME_HERO, OnNetHandle);

        EventManager.RegisterEvent(GameEvent.NetDisconnect, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.UserEnterTable, OnEventHandle);
        EventManager.RegisterEvent(GameEvent.UserLeaveTable, OnEventHandle);
    }
    public override void OnEnter()
    {
        Vector2 offset;
        // Restores the table scroll saved in OnExit for the same server SortID: offset.x is the
        // scroll view's local y and offset.y the panel's clip offset y, set together as they were
        // saved.
        if (GameManager.PreServer != null && __dic_offset.TryGetValue(GameManager.PreServer.SortID, out offset))
        {
            UIPanel panel = mScrollViewTable.GetComponent<UIPanel>();
            Vector2 temp = mScrollViewTable.transform.localPosition;
            temp.y = offset.x;
            mScrollViewTable.transform.localPosition = temp;
            temp = panel.clipOffset;
            temp.y = offset.y;
            panel.clipOffset = temp;
        }
    }
    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_SET_GAME_HERO, OnNetHandle);

        EventManager.UnRegisterEvent(GameEvent.NetDisconnect, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.UserEnterTable, OnEventHandle);
        EventManager.UnRegisterEvent(GameEvent.UserLeaveTable, OnEventHandle);

        // Saves the scroll state under the previous server's SortID so the next opening of this
        // screen can restore it.
        if (GameManager.PreServer != null)
        {
            UIPanel panel = mScrollViewTable.GetComponent<UIPanel>();
            Vector2 offset = Vector2.zero;
            offset.x = mScrollViewTable.transform.localPosition.y;
            offset.y = panel.clipOffset.y;
            __dic_offset[GameManager.PreServer.SortID] = offset;
        }
    }

    /// <summary>
    /// One row of the hero list; it is greyed out when no card for the hero is owned, but it can
    /// still be clicked and selected.
    /// </summary>
    public class Item_HeroInfo : UIItem
    {
        public GameObject mBtnSelect;
        public GameObject mBtnNormal;
        public UILabel mLbName1;
        public UILabel mLbName2;
        public UISprite mSprHero;
        public GameObject mObjBattleTip;

        public UI_Herobattle_ch ui;
        public ItemsVo vo_item;
        public HeroVo vo_hero;
        public HeroRoomVo vo_room;

        public bool mIsBattle;
        public bool mIsSelect;

        public void InitData(UI_Herobattle_ch ui, ItemsVo vo, HeroRoomVo vo_room, bool is_battle)
        {
            this.ui = ui;
            vo_item = vo;
            // The hero config is found through the item's Value0 field.
            vo_hero = StaticMn.Get(SingleTon<FishConfig>.Instance.HeroConf, (uint)vo_item.Value0);
            this.vo_room = vo_room;

            mLbName1.text = StringTable.GetString(vo_hero.Name);
            mLbName2.text = mLbName1.text;
            mSprHero.spriteName = vo_hero.IconID.ToString();

            int count = ItemManager.GetItemCount(vo_item.CfgID);
            if (count == 0)
            {
                GameUtils.SetGray(mObj, true);
            }

            // The battle tip needs both the flag and at least one card, and the row starts
            // selected only when it is in battle.
            SetBattle(is_battle && count > 0);

            SetSelect(mIsBattle);
        }
        public void SetBattle(bool is_battle)
        {
            mIsBattle = is_battle;

            mObjBattleTip.SetActive(mIsBattle);
        }
        public void SetSelect(bool is_select)
        {
            mIsSelect = is_select;

            mBtnSelect.SetActive(is_select);
            mBtnNormal.SetActive(!is_select);
        }
        /// <summary>
        /// A click makes this row the selected hero on the parent screen, which also redraws its
        /// drop icons.
        /// </summary>
        public override void OnButtonClick(GameObject obj)
        {
            ui.SetHero(this);
        }
        public override void OnNodeAsset(string name, Transform tf)
        {
            switch (name)
            {
                case "item_btn_select":
                    mBtnSelect = tf.gameObject;
                    break;
                case "item_btn_normal":
                    mBtnNormal = tf.gameObject;
                    break;
                case "item_lb_name_1":
                    mLbName1 = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_name_2":
                    mLbName2 = tf.GetComponent<UILabel>();
                    break;
                case "item_spr_hero":
                    mSprHero = tf.GetComponent<UISprite>();
                    break;
                case "item_spr_fighting":
                    mObjBattleTip = tf.gameObject;
                    break;
            }
        }
    }
    /// <summary>
    /// One table in the grid; its seat count is fixed by the two-entry mFulls and mEmptys arrays.
    /// </summary>
    public class Item_TableInfo : UIItem
    {
        public UILabel mLbNo;
        public GameObject[] mEmptys = new GameObject[2];
        public GameObject[] mFulls = new GameObject[2];
        public UILabel mLbNum;

        public UI_Herobattle_ch ui;
        public ushort mTableID;
        public bool[] mStatus;
        public int mCount;

        public void InitDate(UI_Herobattle_ch ui, ushort table, bool[] status)
        {
            this.ui = ui;
            mTableID = table;
            // Shows a 1-based number, so table 0 reads "1".
            mLbNo.text = (table + 1).ToString();
            SetState(status);
        }
        /// <summary>
        /// status must have at least mFulls.Length entries; occupied seats are counted and shown as
        /// "count/2", e.g. {true, false} gives "1/2".
        /// </summary>
        public void SetState(bool[] status)
        {
            bool tag = true;
            mStatus = status;
            mCount = 0;
            for (int i = 0; i < mFulls.Length; i++)
            {
                mFulls[i].SetActive(status[i] == tag);
                mEmptys[i].SetActive(status[i] != tag);
                if (status[i])
                {
                    mCount++;
                }
            }
            mLbNum.text = string.Format("{0}/{1}", mCount, mFulls.Length);
        }

        public override void OnButtonClick(GameObject obj)
        {
            // A full table only shows a hint and never reaches SelectTable.
            if (mCount >= mFulls.Length)
            {
                Tools.MessageHint("座位已满");
                return;
            }
            ui.SelectTable(mTableID);
        }
        public override void OnNodeAsset(string name, Transform tf)
        {
            switch (name)
            {
                case "item_lb_no":
                    mLbNo = tf.GetComponent<UILabel>();
                    break;
                case "item_empty_1":
                    mEmptys[0] = tf.gameObject;
                    break;
                case "item_empty_2":
                    mEmptys[1] = tf.gameObject;
                    break;
                case "item_full_1":
                    mFulls[0] = tf.gameObject;
                    break;
                case "item_full_2":
                    mFulls[1] = tf.gameObject;
                    break;
                case "item_lb_num":
                    mLbNum = tf.GetComponent<UILabel>();
                    break;
            }
        }
    }



    /// <summary>
    /// Static, so saved scroll offsets outlive each instance of this screen; the key is the server
    /// SortID.
    /// </summary>
    private static Dictionary<int, Vector2> __dic_offset = new Dictionary<int, Vector2>();



    /// <summary>
    /// Shows a loading view, sends the sit request and schedules MatchManager.EnterGameFail after
    /// 10 seconds under event id 1001.
    /// </summary>
    public void Sit(ushort table)
    {
        Tools.ShowLoad("进入中...", 6);
        SingleTon<FishNetAPI>.Instance.SitInTable(table, 255, string.Empty);
        TimeManager.AddDelayEvent(1001, 10.0f, MatchManager.EnterGameFail);
    }

    /// <summary>
    /// Sends the set-hero request only when a card for the selected hero is owned; the reply in
    /// OnNetHandle then calls Sit.
    /// </summary>
    private void ChangeHero()
    {
        if (ItemManager.GetItemCount(mSelectHero.vo_item.CfgID) > 0)
        {
            Tools.ShowLoad("准备中...", 6);
            SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_SET_GAME_HERO, new CMD_GR_SetGameHeroReq() { HeroID = (int)mSelectHero.vo_item.CfgID });
        }
        else
        {
            Tools.MessageHint("英雄卡数量不足!");
        }
    }
    /// <summary>
    /// With no hero set (HeroID not above zero), ChangeHero is called directly. If the selected
    /// hero is the one in battle, the player sits at once. Otherwise, with a card owned,
    /// UI_hero_change opens with ChangeHero as its callback, and without one a hint is shown.
    /// </summary>
    public void SelectTable(ushort table)
    {
        mSelectTable = table;
        if (HeroBossManager.HeroID > 0)
        {
            if (!mSelectHero.mIsBattle)
            {
                if (ItemManager.GetItemCount(mSelectHero.vo_item.CfgID) > 0)
                {
                    UI.EnterUI<UI_hero_change>(GameEnum.Fish_3D).InitData(ChangeHero);
                }
                else
                {
                    Tools.MessageHint("英雄卡数量不足!");
                }
            }
            else
            {
                Sit(mSelectTable);
            }
        }
        else
        {
            ChangeHero();
        }
    }

    /// <summary>
    /// Row currently chosen in the hero list; SetHero sets it, and InitData calls SetHero.
    /// </summary>
    private Item_HeroInfo mSelectHero;

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                // Closing also tells the server the user leaves.
                SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_USER_LEAVE, new SUB_GR_USER_LEAVE());
                Close();
                break;
            case "menu_table_normal":
                SetMenu(0);
                break;
            case "menu_hero_normal":
                SetMenu(1);
                break;
            case "btn_quickgo":
                // Quick-go passes 255 as the table instead of an index from the grid.
                SelectTable(255);
                break;
        }
    }

    /// <summary>
    /// Template rows are bound and hidden here so that only their clones appear in the grids.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_hero_info":
                item_heroinfo = BindItem<Item_HeroInfo>(tf);
                item_heroinfo.mObj.SetActive(false);
                break;
            case "grid_hero":
                mGridHeroInfo = tf.GetComponent<UIGrid>();
                break;
            case "item_hero_card":
                tf.gameObject.SetActive(false);
                item_cardinfo = tf.GetComponent<Item_GetAward>();
                break;
            case "grid_card":
                mGridCard = tf.GetComponent<UIGrid>();
                break;
            case "menu_table_select":
                mMenuSelect[0] = tf.gameObject;
                break;
            case "menu_hero_select":
                mMenuSelect[1] = tf.gameObject;
                break;
            case "menu_table_normal":
                mMenuNormal[0] = tf.gameObject;
                break;
            case "menu_hero_normal":
                mMenuNormal[1] = tf.gameObject;
                break;
            case "hero_info":
                mObjHeroInfo = tf.gameObject;
                break;
            case "lb_hero_name":
                mLbHeroName = tf.GetComponent<UILabel>();
                break;
            case "lb_mul_rate":
                mLbMulRate = tf.GetComponent<UILabel>();
                break;
            case "item_award":
                tf.gameObject.SetActive(false);
                item_award = tf.GetComponent<Item_GetAward>();
                break;
            case "grid_award":
                mGridAward = tf.GetComponent<UIGrid>();
                break;
            case "table_info":
                mObjTableInfo = tf.gameObject;
                break;
            case "item_table":
                item_table = BindItem<Item_TableInfo>(tf);
                item_table.mObj.SetActive(false);
                break;
            case "scrollview_table":
                mScrollViewTable = tf.GetComponent<UIScrollView>();
                break;
            case "grid_table":
                mGridTable = tf.GetComponent<UIGrid>();
                break;
        }
    }
}
