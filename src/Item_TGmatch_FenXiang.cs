/*
 * Pages through the shared invite list in TGMatchManager.mInviteList, ten rows at a time, and
 * reuses a growing pool of Item_Info rows. InitData works out the page count from the list size
 * and shows the page held in mPage. The previous and next buttons move mPage within 1..mTotalPage
 * and redraw through SetPage. OnNodeAsset binds the row template, grid and page label by node
 * name, and it must run before InitData because SetPage uses all three.
 */
using System.Collections.Generic;
using UnityEngine;

public class Item_TGmatch_FenXiang : UIItem
{
    public GameObject mItemInfo;
    public UIGrid mGridInfo;
    public UILabel mLbPage;
    /// <summary>
    /// Rows per page. Both the page count and the first index of each page are worked out from it.
    /// </summary>
    private int PageCount = 10;
    private int mPage = 1;
    public int mTotalPage = 1;
    public List<Item_Info> mItemList = new List<Item_Info>();
    public bool mIsInit = false;


    public void InitData(CMD_GP_QueryInviteRecordRet cmd)
    {
        // Ceiling division that never goes below one page. For example, 23 records give (23 + 9) /
        // 10 = 3 pages, and an empty list gives 0, which Max raises to 1.
        mTotalPage = Mathf.Max(1, (TGMatchManager.mInviteList.Count + PageCount - 1) / PageCount);
        // Redraws whatever page mPage holds. On the first call that is page 1.
        SetPage(mPage);
        mIsInit = true;
    }

    public void SetPage(int page)
    {
        mPage = page;
        // Every pooled row is hidden first, so a short last page doesn't leave rows from a longer
        // page on screen.
        foreach (Item_Info info in mItemList)
        {
            info.gameObject.SetActive(false);
        }
        // Index of the first record on the page. Page 3 starts at 3 * 10 - 10 = 20.
        int index = mPage * PageCount - PageCount;
        for (int i = 0; i < PageCount; i++)
        {
            if (TGMatchManager.mInviteList.Count > index + i)
            {
                Item_Info info;
                // Row i from the pool is reused if it exists. Otherwise a new row is cloned from
                // the template and added to the pool, so the pool only ever grows.
                if (mItemList.Count > i)
                {
                    info = mItemList[i];
                    info.gameObject.SetActive(true);
                }
                else
                {
                    info = AddItem<Item_Info>(mItemInfo, mGridInfo.transform);
                    mItemList.Add(info);
                }
                // The shown number is the record's 1-based place in the whole list. The first row
                // of page 3 shows 21.
                info.InitData(index + i + 1, TGMatchManager.mInviteList[index + i]);
            }
            else
            {
                // Stops at the end of the list, so the last page may have fewer than ten active
                // rows.
                break;
            }
        }
        // Re-lays out the grid after rows were turned on or off, then writes the label as
        // current/total, e.g. "3/3".
        mGridInfo.Reposition();
        mLbPage.text = string.Format("{0}/{1}", mPage, mTotalPage);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_pre":
                if (mPage > 1)
                {
                    SetPage(mPage - 1);
                }
                break;
            case "btn_next":
                if (mPage < mTotalPage)
                {
                    SetPage(mPage + 1);
                }
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_info":
                mItemInfo = tf.gameObject;
                // The template is hidden so it never shows as a row itself. Clones are turned on
                // when they are filled.
                mItemInfo.SetActive(false);
                break;
            case "grid_info":
                mGridInfo = tf.GetComponent<UIGrid>();
                break;
            case "lb_page":
                mLbPage = tf.GetComponent<UILabel>();
                break;
        }
    }

    /// <summary>
    /// One row of the invite table. Its labels are bound by node name in OnNodeAsset.
    /// </summary>
    public class Item_Info : UIItem
    {
        public UILabel mLbNo;
        public UILabel mLbNickName;
        public UILabel mLbTime;
        public UILabel mLbTicket;
        public UILabel mLbMoney;
        public UILabel mLbPhone;

        public void InitData(int no, tagInviteRecord cmd)
        {
            mLbNo.text = no.ToString();
            mLbNickName.text = cmd.NickName;
            mLbTime.text = TimeManager.ToDateStr((uint)cmd.RecordTime, "yyyy/MM/dd");
            mLbTicket.text = UserManager.ToTicketStr(cmd.TotalTicket);
            mLbMoney.text = cmd.TotalRecharge.ToString();

            // Only the last four characters of the account are shown, e.g. "13800001234" becomes
            // "1234". Accounts that are empty, null or four characters or shorter show nothing.
            if (!string.IsNullOrEmpty(cmd.Accounts) && cmd.Accounts.Length > 4)
            {
                mLbPhone.text = cmd.Accounts.Substring(cmd.Accounts.Length - 4);
            }
            else
            {
                mLbPhone.text = string.Empty;
            }

        }

        public override void OnButtonClick(GameObject obj)
        {

        }

        public override void OnNodeAsset(string name, Transform tf)
        {
            switch (name)
            {
                case "item_lb_no":
                    mLbNo = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_nickname":
                    mLbNickName = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_date":
                    mLbTime = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_award":
                    mLbTicket = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_money":
                    mLbMoney = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_phone":
                    mLbPhone = tf.GetComponent<UILabel>();
                    break;
            }
        }
    }
}
