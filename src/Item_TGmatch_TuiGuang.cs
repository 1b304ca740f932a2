/*
 * Shows the invite-ranking page: the prize pool, ranked rows with each rank's share, the player's
 * own rank and award, a stacked list of invite notices, the invite count, and a countdown to the
 * next Monday midnight. InitData builds everything from one server reply. RefershTargetDate sets
 * mTargetTime, and Update calls RefershTime about once a second to redraw the countdown from it.
 * If Update runs before RefershTargetDate, the default target is already past, so the countdown
 * shows zeros and stops refreshing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Item_TGmatch_TuiGuang : UIItem
{
    public UILabel mLbDay;
    public UILabel mLbHour;
    public UILabel mLbMinute;
    public UILabel mLbSec;
    public GameObject mItemRank;

    public UIScrollView mScrollViewRank;
    public UILabel mLbSelfRank;
    public UILabel mLbAward;
    public UILabel mLbTotalAward;
    public GameObject mItemInfo;
    public UIScrollView mScrollViewInfo;
    public UILabel mLbCount;

    public bool mIsInit = false;
    private float _time;
    /// <summary>
    /// Vertical gap between rank rows. Row i sits at y = 140 - 46 * i.
    /// </summary>
    private int ItemHeight = 46;
    /// <summary>
    /// Midnight of the next Monday, set by RefershTargetDate. The countdown counts down to this
    /// time.
    /// </summary>
    public DateTime mTargetTime;

    /// <summary>
    /// Notice labels in the order they were added. AddMessage places each new one under the last.
    /// </summary>
    private List<UILabel> mMsgList = new List<UILabel>();
    public void InitData(CMD_GP_QueryInviteRankRet cmd)
    {
        mLbTotalAward.text = string.Format("{0}元", UserManager.ToTicketStr(cmd.PoolValue));
        int selfrank = -1;
        // A tenth of the pool is shared out by the percentages in InviteAward. Rank i gets award *
        // InviteAward[i] / 100, multiplied before dividing so integer math keeps precision. For
        // example, pool 50000 gives award 5000, and a 30 percent rank gets 1500. InviteAward needs
        // at least as many entries as RecordList.
        long award = cmd.PoolValue / 10;
        for (int i = 0; i < cmd.RecordList.Length; i++)
        {
            Item_Rank itemRank = AddItem<Item_Rank>(mItemRank, mScrollViewRank.transform);
            itemRank.InitData(i + 1, cmd.RecordList[i], award * SingleTon<FishConfig>.Instance.GameSettingConf.InviteAward[i] / 100);
            itemRank.transform.localPosition = new Vector3(0, 140 - ItemHeight * i);
			// The player's own rank is found by matching UserID. It stays -1 if the player is not
			// in the list.
			if (cmd.RecordList [i].UserID == UserManager.UserID)
				selfrank = i + 1;
        }
		// A rank found uses the same share formula as the rows. Otherwise fixed not-ranked text
		// and zero are shown.
		if (selfrank>0)
		{
            mLbSelfRank.text = selfrank.ToString();
            mLbAward.text = string.Format("{0}元", UserManager.ToTicketStr(award * SingleTon<FishConfig>.Instance.GameSettingConf.InviteAward[selfrank - 1] / 100));
		}
		else
		{
			mLbSelfRank.text = "未上榜";
			mLbAward.text = "0元";
		}

        // Notices are added from last to first, so NotifyList[0] is appended last and sits lowest.
        for (int i = cmd.NotifyList.Length - 1; i >= 0; i--)
        {
            AddMessage(cmd.NotifyList[i].NickName);
        }

        mLbCount.text = cmd.Number.ToString();
        mIsInit = true;
    }

    private void AddMessage(string nick_name)
    {
        // mid is half the panel height minus the soft clip, so posy + mid is a label's height
        // above the panel's lower visible edge.
        float mid = mScrollViewInfo.panel.height * 0.5f - mScrollViewInfo.panel.clipSoftness.y;
        float posy;
        if (mMsgList.Count > 0)
        {
            UILabel lb = mMsgList[mMsgList.Count - 1];
            posy = lb.transform.localPosition.y;
        }
        else
        {
            // The first notice starts at the top visible edge, which is the clip centre plus mid.
            posy = mid + mScrollViewInfo.panel.clipOffset.y;
        }
        // The template was hidden in OnNodeAsset, so each clone has to be turned on.
        GameObject obj = Instantiate(mItemInfo, mScrollViewInfo.transform) as GameObject;
        obj.SetActive(true);
        UILabel lbMsg = obj.GetComponent<UILabel>();
        lbMsg.text = string.Format("玩家{0}邀请一个新玩家,红包奖池+1元.", nick_name);
        // Each label goes one label-height below the previous one.
        posy -= lbMsg.height;
        lbMsg.transform.localPosition = new Vector3(0, posy);
        mMsgList.Add(lbMsg);
        // If the new label falls below the lower visible edge, every label moves up by that
        // overshoot, capped at one label height, so the newest notice scrolls into view.
        float offset = Mathf.Min(lbMsg.height, (mScrollViewInfo.panel.clipOffset.y - (posy + mid)));
        if (offset > 0)
        {
            foreach (UILabel lb in mMsgList)
            {
                lb.transform.localPosition += new Vector3(0, offset);
            }
        }
    }

    public void RefershTargetDate()
    {
        // Works from today's midnight, so the target is always a midnight.
        DateTime now = TimeManager.Now.Date;
        int xq = ((int)now.DayOfWeek);
        // Sunday maps to 7, so Monday is 1 and Sunday is 7. The target is today + (8 - xq) days.
        // Wednesday gives +5 days, and Monday itself gives +7, the following Monday.
        if (xq == 0)
        {
            xq = 7;
        }
        mTargetTime = now.AddDays(8 - xq);
    }

    public void RefershTime()
    {
        DateTime now = TimeManager.Now;
        // Days stays small because the target is at most seven days ahead. Each part is padded to
        // two digits.
        if (now < mTargetTime)
        {
            TimeSpan ts = mTargetTime - now;
            mLbDay.text = ts.Days.ToString("00");
            mLbHour.text = ts.Hours.ToString("00");
            mLbMinute.text = ts.Minutes.ToString("00");
            mLbSec.text = ts.Seconds.ToString("00");
        }
        else
        {
            // After the target passes, the timer is pushed far negative, so Update stops calling
            // RefershTime until something resets _time.
            _time = -9999999;
            mLbDay.text = "00";
            mLbHour.text = "00";
            mLbMinute.text = "00";
            mLbSec.text = "00";
        }
    }
    private void Update()
    {
        // Frame time builds up until it passes one second, then resets to zero. The countdown
        // therefore redraws about once a second, not every frame.
        _time += Time.deltaTime;
        if (_time > 1)
        {
            _time = 0;
            RefershTime();
        }
    }

    public override void OnButtonClick(GameObject obj)
    {

    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_lb_day":
                mLbDay = tf.GetComponent<UILabel>();
                break;
            case "item_lb_hour":
                mLbHour = tf.GetComponent<UILabel>();
                break;
            case "item_lb_minute":
                mLbMinute = tf.GetComponent<UILabel>();
                break;
            case "item_lb_sec":
                mLbSec = tf.GetComponent<UILabel>();
                break;
            // "item_info" is the rank row template here. The notice template is "item_lb_info"
            // below.
            case "item_info":
                mItemRank = tf.gameObject;
                mItemRank.SetActive(false);
                break;
            case "scrollview_rank":
                mScrollViewRank = tf.GetComponent<UIScrollView>();
                break;
            case "lb_self_rank":
                mLbSelfRank = tf.GetComponent<UILabel>();
                mLbSelfRank.text = string.Empty;
                break;
            case "lb_award":
                mLbAward = tf.GetComponent<UILabel>();
                mLbAward.text = string.Empty;
                break;
            case "lb_total_award":
                mLbTotalAward = tf.GetComponent<UILabel>();
                mLbTotalAward.text = string.Empty;
                break;
            case "item_lb_info":
                mItemInfo = tf.gameObject;
                mItemInfo.SetActive(false);
                break;
            case "scrollview_pool":
                mScrollViewInfo = tf.GetComponent<UIScrollView>();
                break;
            case "lb_count":
                mLbCount = tf.GetComponent<UILabel>();
                mLbCount.text = string.Empty;
                break;
        }
    }

    public class Item_Rank : UIItem
    {
        public UISprite mSprRank;
        public UILabel mLbRank;
        public UILabel mLbNickName;
        public UILabel mLbCount;
        public UILabel mLbAward;

        /// <summary>
        /// Ranks 1 to 3 show the sprite top_1 to top_3, and ranks above 3 show the number label. A
        /// rank of zero or less changes neither.
        /// </summary>
        public void InitData(int rank, tagInviteRankRecord msg, long ticket)
        {
            if (rank > 3)
            {
                mSprRank.gameObject.SetActive(false);
                mLbRank.gameObject.SetActive(true);
                mLbRank.text = rank.ToString();
            }
            else if (rank > 0)
            {
                mSprRank.gameObject.SetActive(true);
                mLbRank.gameObject.SetActive(false);
                mSprRank.spriteName = string.Format("top_{0}", rank);
            }

            mLbNickName.text = msg.NickName;
            mLbCount.text = msg.Number.ToString();
            mLbAward.text = string.Format("{0}元", UserManager.ToTicketStr(ticket));
        }

        public override void OnButtonClick(GameObject obj)
        {

        }

        public override void OnNodeAsset(string name, Transform tf)
        {
            switch (name)
            {
                case "item_spr_rank":
                    mSprRank = tf.GetComponent<UISprite>();
                    break;
                case "item_lb_rank":
                    mLbRank = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_name":
                    mLbNickName = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_count":
                    mLbCount = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_award":
                    mLbAward = tf.GetComponent<UILabel>();
                    break;
            }
        }
    }
}
