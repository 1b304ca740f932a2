/*
 *红包战_排行榜
 */
using System.Collections.Generic;
using UnityEngine;

#region  谱子
public partial class UI_Redbattle_rank : UILayer
{
	public UIScrollView mScrollView;
	public Item_ResBattle_Rank item_rank;
	public Item_ResBattle_Rank item_self;
	public UILabel mLbTips;

}
#endregion
public partial class UI_Redbattle_rank : UILayer
{
    /// <summary>
    /// Vertical spacing in local units; row i sits at y = -70 * i.
    /// </summary>
    int ItemHeight = 70;
    /// <summary>
    /// Index 0 is the day tab and index 1 the week tab; SetMenu's type is one higher.
    /// </summary>
    public GameObject[] mMenuSelect = new GameObject[2];
    public GameObject[] mMenuNormal = new GameObject[2];
    /// <summary>
    /// Holds the day rows, the week rows and one self row for each, all built by InitData. SetMenu
    /// shows only the rows whose mType matches.
    /// </summary>
    List<Item_ResBattle_Rank> mItemList = new List<Item_ResBattle_Rank>();
    /// <summary>
    /// Builds day rows with type 1 and rank i + 1, then a self row, then does the same for the week
    /// with type 2, and opens the day tab. The self row's rank stays -1 unless the user's ID is in
    /// the list, where third place gives 3. Its score is the player's own day or week ticket count.
    /// </summary>
    public void InitData(CMD_GR_RedwarRankListRet cmd)
    {

        Item_ResBattle_Rank target;
        //当日排行
        int rank = -1;
        for (int i = 0; i < cmd.DayList.Length; i++)
        {
            target = AddItem<Item_ResBattle_Rank>(item_rank, mScrollView.transform);
            target.InitData(i + 1, 1, cmd.DayList[i]);
            target.transform.localPosition = new Vector3(0, -ItemHeight * i);
            mItemList.Add(target);
            if (cmd.DayList[i].UserID == UserManager.UserID)
            {
                rank = i + 1;
            }
        }
        // The self row is cloned beside the self template and copies its position, so the two self
        // rows overlap and the tab decides which is visible.
        target = AddItem<Item_ResBattle_Rank>(item_self, item_self.mTf.parent);
        target.transform.localPosition = this.item_self.mTf.localPosition;
        target.InitData(rank, 1, new tagRankInfo()
        {
            UserID = UserManager.UserID,
            FaceID = UserManager.FaceID,
            NickName = UserManager.NickName,
            Score = RoleInfoModel.DayTicket,
            VipLevel = (uint)UserManager.VIP,
            MemberOrder = UserManager.MemberOrder
        });
        mItemList.Add(target);
        //当周排行
        rank = -1;
        for (int i = 0; i < cmd.WeekList.Length; i++)
        {
            target = AddItem<Item_ResBattle_Rank>(item_rank, mScrollView.transform);
            target.InitData(i + 1, 2, cmd.WeekList[i]);
            target.transform.localPosition = new Vector3(0, -ItemHeight * i);
            mItemList.Add(target);
            if (cmd.WeekList[i].UserID == UserManager.UserID)
            {
                rank = i + 1;
            }
        }
        target = AddItem<Item_ResBattle_Rank>(item_self, item_self.mTf.parent);
        target.transform.localPosition = this.item_self.mTf.localPosition;
        target.InitData(rank, 2, new tagRankInfo()
        {
            UserID = UserManager.UserID,
            FaceID = UserManager.FaceID,
            NickName = UserManager.NickName,
            Score = RoleInfoModel.WeekTicket,
            VipLevel = (uint)UserManager.VIP,
            MemberOrder = UserManager.MemberOrder
        });
        mItemList.Add(target);
        SetMenu(1);
    }

    /// <summary>
    /// type is 1 for day and 2 for week. Each call also resets the scroll view drag amount and sets
    /// the matching tip text.
    /// </summary>
    public void SetMenu(int type)
    {
        for (int i = 0; i < mMenuSelect.Length; i++)
        {
            mMenuSelect[i].SetActive(type == i + 1);
            mMenuNormal[i].SetActive(type != i + 1);
        }
        foreach (var item in mItemList)
        {
            item.mObj.SetActive(item.mType == type);
        }

        mScrollView.SetDragAmount(.5f, 0, false);
        switch (type)
        {
            case 1://本日
                mLbTips.text = StringTable.GetString("Tip_134");
                break;
            case 2://本周
                mLbTips.text = StringTable.GetString("Tip_135");
                break;
        }
    }



    /// <summary>
    /// Scales up 1.5 times outside the 720 layout and sends the ranking request; InitData builds
    /// the rows from the reply.
    /// </summary>
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GR_REDWAR_RANK, new CMD_GR_RedwarRankListReq());
    }
    public override void OnEnter()
    {

    }
    public override void OnExit()
    {
        // Drops the row references when the layer exits.
        mItemList.Clear();
        mItemList = null;
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                this.Close();
                break;
            case "menu_day":
                this.SetMenu(1);
                break;
            case "menu_week":
                this.SetMenu(2);
                break;
        }
    }

    /// <summary>
    /// Binds named children; both row templates are hidden at load and serve only as clone sources.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "menu_day_select":
                mMenuSelect[0] = tf.gameObject;
                break;
            case "menu_day":
                mMenuNormal[0] = tf.gameObject;
                break;
            case "menu_week_select ":
                mMenuSelect[1] = tf.gameObject;
                break;
            case "menu_week":
                mMenuNormal[1] = tf.gameObject;
                break;
            case "scrollview_rank":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "item_rank":
                item_rank = BindItem<Item_ResBattle_Rank>(tf);
                item_rank.mObj.SetActive(false);
                break;
            case "self_rank":
                item_self = BindItem<Item_ResBattle_Rank>(tf);
                item_self.mObj.SetActive(false);
                break;
            case "lb_tips":
                mLbTips = tf.GetComponent<UILabel>();
                break;
        }
    }
}
