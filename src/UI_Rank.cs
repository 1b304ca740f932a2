/*
 * Builds a three-tab leaderboard. On load it hides itself, shows a loading indicator and sends a
 * rank-list query and a day-win query over HttpServer, with OnNetHandle registered for both
 * replies. The rank-list reply makes InitData create one Item_Rank row per entry for each of the
 * three lists, tagged with type 1, 2 or 3, plus a row for the local player on lists 1 and 2. The
 * day-win reply adds the local player's row for list 3. Every row is kept in mItemList, and
 * SetMenu shows only the rows whose mType equals the chosen tab.
 */
using UnityEngine;
using System.Collections.Generic;

//排行榜
public class UI_Rank : UILayer
{
    public UILabel mLbTips;
    public UIScrollView mScrollView;

    public GameObject mObjRank;
    public GameObject mObjSelf;

    /// <summary>
    /// Selected-state tab objects, index 0..2 for tabs 1..3; filled by OnNodeAsset and toggled
    /// opposite to mMenuNormal by SetMenu.
    /// </summary>
    public GameObject[] mMenuSelect = new GameObject[3];

    public GameObject[] mMenuNormal = new GameObject[3];

    /// <summary>
    /// Column header labels; only index 2 is rewritten, by SetMenu, to name the score column of the
    /// current tab.
    /// </summary>
    public UILabel[] mLbTitle = new UILabel[4];

    /// <summary>
    /// Tab currently shown (1, 2 or 3); the day-win handler reads it to decide whether its newly
    /// added row starts visible.
    /// </summary>
    private int mCurMenu;

    /// <summary>
    /// Vertical spacing in local units between consecutive rows; row i sits at y = -ItemHeight * i,
    /// so with 100 the third row (i = 2) is at y = -200.
    /// </summary>
    private int ItemHeight = 100;

    /// <summary>
    /// Every row created for all tabs, including the local player's rows; SetMenu walks it to show
    /// one tab's rows, and the day-win handler scans it for the player's list-3 rank.
    /// </summary>
    private List<Item_Rank> mItemList = new List<Item_Rank>();

    public void InitData(CMD_GP_QueryRankListRet cmd)
    {
        Item_Rank item;
        // Stays -1 unless the local player's UserID appears in the list, so the self row receives
        // -1 when the player is unranked; a match at index 4 gives rank 5.
        int self_rank = -1;
        for (int i = 0; i < cmd.RichList.Length; ++i)
        {
            item = AddItem<Item_Rank>(mObjRank, mScrollView.transform);
            item.InitData(i + 1, 1, cmd.RichList[i]);
            // Rows of the three lists use the same positions under the scroll view; they do not
            // overlap on screen because SetMenu activates only one type at a time.
            item.transform.localPosition = new Vector3(0, -ItemHeight * i);
            mItemList.Add(item);
            if(cmd.RichList[i].UserID == UserManager.UserID)
            {
                self_rank = i + 1;
            }
        }
        // The self row is cloned from the mObjSelf template into the template's parent at the
        // template's position, outside the scroll view, so it does not move with the list.
        item = AddItem<Item_Rank>(mObjSelf, mObjSelf.transform.parent);
        item.transform.localPosition = mObjSelf.transform.localPosition;
        // The score for tab 1 is the player's current UserGold from UserManager, not a value from
        // the reply.
        item.InitData(self_rank, 1, new tagRankInfo()
        {
            UserID = UserManager.UserID,
                FaceID = UserManager.FaceID,
                NickName = UserManager.NickName,
                Score = UserManager.UserGold,
                VipLevel = (uint)UserManager.VIP,
                MemberOrder = UserManager.MemberOrder,
                UnderWrite = UserManager.UserSign
        });
        mItemList.Add(item);

        // Reset so the ticket list's self row does not inherit the rank found in the rich list.
        self_rank = -1;
        for (int i = 0; i < cmd.TicketList.Length; ++i)
        {
            item = AddItem<Item_Rank>(mObjRank, mScrollView.transform);
            item.InitData(i + 1, 2, cmd.TicketList[i]);
            item.transform.localPosition = new Vector3(0, -ItemHeight * i);
            mItemList.Add(item);
            if (cmd.TicketList[i].UserID == UserManager.UserID)
            {
                self_rank = i + 1;
            }
        }
        item = AddItem<Item_Rank>(mObjSelf, mObjSelf.transform.parent);
        item.transform.localPosition = mObjSelf.transform.localPosition;
        // Tab 2 shows UserTicket as the player's score.
        item.InitData(self_rank, 2, new tagRankInfo()
        {
            UserID = UserManager.UserID,
                FaceID = UserManager.FaceID,
                NickName = UserManager.NickName,
                Score = UserManager.UserTicket,
                VipLevel = (uint)UserManager.VIP,
                MemberOrder = UserManager.MemberOrder,
                UnderWrite = UserManager.UserSign
        });
        mItemList.Add(item);

        // Only list rows are built for tab 3 here; its self row is added by OnNetHandle when the
        // day-win reply arrives.
        for (int i = 0; i < cmd.WinList.Length; ++i)
        {
            item = AddItem<Item_Rank>(mObjRank, mScrollView.transform);
            item.InitData(i + 1, 3, cmd.WinList[i]);
            item.transform.localPosition = new Vector3(0, -ItemHeight * i);
            mItemList.Add(item);
        }
        // The layer was hidden in OnNodeLoad while waiting; it is shown only after all rows exist,
        // and then opens on tab 1.
        Tools.HideLoad();
        gameObject.SetActive(true);
        SetMenu(1);
    }
    //菜单切换
    public void SetMenu(int type)
    {
        mCurMenu = type;
        // Tab type t maps to index t - 1: type 2 selects mMenuSelect[1] and shows the normal
        // objects for indexes 0 and 2. A type outside 1..3 leaves every tab unselected and every
        // row hidden.
        for (int i = 0; i < mMenuSelect.Length; ++i)
        {
            mMenuSelect[i].SetActive(type == i + 1);
            mMenuNormal[i].SetActive(type != i + 1);
        }
        foreach(var item in mItemList)
        {
            item.gameObject.SetActive(item.mType == type);
        }
        // Resets the scroll position to the start of the list whenever the tab changes.
        mScrollView.SetDragAmount(0.5f, 0, false);
        // Runs through TimeManager.DelayExec with zero delay. GetComponentsInChildren is called
        // without includeInactive, so it finds PSOrder components only on rows of the visible tab
        // and gives them the scroll view panel's clipping.
        TimeManager.DelayExec(this, 0f, () => 
        {
            var rankitems = mScrollView.GetComponentsInChildren<PSOrder>();
            foreach(var ri in rankitems)
            {
                ri.SetClipShader(mScrollView.panel);
            }
        });
        // Sets the score column header and the tip text for the tab; any other type leaves both
        // unchanged.
        switch(type)
        {
            case 1:
                mLbTitle[2].text = "总金币";
                mLbTips.text = StringTable.GetString("Tip_110");
                break;
            case 2:
                mLbTitle[2].text = "红包券";
                mLbTips.text = StringTable.GetString("Tip_111");
                break;
            case 3:
                mLbTitle[2].text = "盈利金币";
                mLbTips.text = StringTable.GetString("Tip_112");
                break;
        }
    }

    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_QUERY_RANK_LIST:
                InitData(pack.ToObj<CMD_GP_QueryRankListRet>());
                break;
            // The player's tab-3 rank is looked up among rows already built from the rank-list
            // reply; if this reply is handled first, no type-3 rows exist yet and the rank stays
            // -1.
            case NetCmdType.SUB_GP_QUERY_DAY_WIN:
                CMD_GP_QueryDayWinRet day_win = pack.ToObj<CMD_GP_QueryDayWinRet>();
                int self_rank = -1;
                foreach(var item in mItemList)
                {
                    if(item.mType == 3)
                    {
                        if(item.msg_rank.UserID == UserManager.UserID)
                        {
                            self_rank = item.mRank;
                            break;
                        }
                    }
                }
                Item_Rank it = AddItem<Item_Rank>(mObjSelf, mObjSelf.transform.parent);
                it.transform.localPosition = mObjSelf.transform.localPosition;
                // The score for tab 3 comes from the day-win reply, not from UserManager.
                it.InitData(self_rank, 3, new tagRankInfo()
                {
                    UserID = UserManager.UserID,
                        FaceID = UserManager.FaceID,
                        NickName = UserManager.NickName,
                        Score = day_win.Score,
                        VipLevel = (uint)UserManager.VIP,
                        MemberOrder = UserManager.MemberOrder,
                        UnderWrite = UserManager.UserSign
                });
                // This row may be added after SetMenu has run, so it is shown only if tab 3 is
                // already the current tab.
                it.gameObject.SetActive(it.mType == mCurMenu);
                mItemList.Add(it);
                break;
        }
    }

    public override void OnNodeLoad()
    {
        // Layouts other than the 720 mode are scaled up by 1.5.
        if(!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        //网络请求
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_RANK_LIST, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_DAY_WIN, OnNetHandle);

        // Handlers are registered before the requests go out. The layer stays hidden behind a
        // loading indicator with a 5 second limit until InitData shows it.
        gameObject.SetActive(false);
        Tools.ShowLoad("拉取中...", 5f);
        SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryRankList>(NetCmdType.SUB_GP_QUERY_RANK_LIST, new CMD_GP_QueryRankList()
        { 
            szMachineID = GameUtils.GetMachineID() 
        });
        SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryDayWin>(NetCmdType.SUB_GP_QUERY_DAY_WIN, new CMD_GP_QueryDayWin()
        {
            UserID = UserManager.UserID,
            szMachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode
        });
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
        // Both handlers are unregistered so replies that arrive after the layer closes are no
        // longer passed to OnNetHandle.
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_RANK_LIST, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_DAY_WIN, OnNetHandle);
        mItemList.Clear();
        mItemList = null;
    }

    /// <summary>
    /// Tab buttons map to SetMenu types 1, 2 and 3; their names match the normal-state tab objects
    /// bound in OnNodeAsset.
    /// </summary>
    public override void OnButtonClick(GameObject obj)
    {
        switch(obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "menu_fuhao":
                SetMenu(1);
                break;
            case "menu_hongbao":
                SetMenu(2);
                break;
            case "menu_yingli":
                SetMenu(3);
                break;
        }
    }

    /// <summary>
    /// Binds named child nodes to fields. The two row templates are hidden at once, so only the
    /// clones made by AddItem appear.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch(name)
        {
            case "menu_fuhao_select":
                mMenuSelect[0] = tf.gameObject;
                break;
            case "menu_fuhao":
                mMenuNormal[0] = tf.gameObject;
                break;
            case "menu_hongbao_select":
                mMenuSelect[1] = tf.gameObject;
                break;
            case "menu_hongbao":
                mMenuNormal[1] = tf.gameObject;
                break;
            case "menu_yingli_select":
                mMenuSelect[2] = tf.gameObject;
                break;
            case "menu_yingli":
                mMenuNormal[2] = tf.gameObject;
                break;
            case "lb_title_1":
                mLbTitle[0] = tf.GetComponent<UILabel>();
                break;
            case "lb_title_2":
                mLbTitle[1] = tf.GetComponent<UILabel>();
                break;
            case "lb_title_3":
                mLbTitle[2] = tf.GetComponent<UILabel>();
                break;
            case "lb_title_4":
                mLbTitle[3] = tf.GetComponent<UILabel>();
                break;
            case "scrollview_rank":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "item_rank":
                mObjRank = tf.gameObject;
                mObjRank.SetActive(false);
                break;
            case "self_rank":
                mObjSelf = tf.gameObject;
                mObjSelf.SetActive(false);
                break;
            case "lb_tips":
                mLbTips = tf.GetComponent<UILabel>();
                break;
        }
    }
}
