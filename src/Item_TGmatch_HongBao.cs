/*
 * Builds one claim row per invite config in FishConfig.mInvites, one time only. Each row counts
 * how often its goal is met in TGMatchManager.mInviteList and subtracts the claims already
 * recorded there. Rows are sorted so claimable ones come first, then placed 80 units apart, and
 * the red-bag and gold totals of everything claimable are summed into two labels. A claim button
 * sends a request with every outstanding time for that row. RefershState takes the server's
 * answer, records the claimed times and redraws the affected row and the totals.
 */
using System.Collections.Generic;
using UnityEngine;

public class Item_TGmatch_HongBao : UIItem
{
    public GameObject mItemMission;
    public UIScrollView mScrollviewMission;
    /// <summary>
    /// Vertical gap between rows. Row i sits at y = 208 - 80 * i.
    /// </summary>
    private int ItemHeight = 80;
    public UILabel mLbGetHongBao;
    public UILabel mLbGetGold;


    /// <summary>
    /// Rows in sorted order. RefershAward and RefershState both walk this list.
    /// </summary>
    public List<Item_Mission> mItemList = new List<Item_Mission>();
    public bool mIsInit = false;


    public void InitData(CMD_GP_QueryInviteAwardRecordRet cmd)
    {
        // Later calls return at once and ignore their new cmd, so the rows are never rebuilt after
        // the first build.
        if (mIsInit)
        {
            return;
        }
        Item_Mission itemMission;
        foreach (InviteVo vo in SingleTon<FishConfig>.Instance.mInvites.Values)
        {
            itemMission = AddItem<Item_Mission>(mItemMission, mScrollviewMission.transform);
            itemMission.InitData(vo, cmd);
            mItemList.Add(itemMission);
        }

        // An exchange sort ascending by SortVal. After the inner loop, slot i holds its final row,
        // so that row can be positioned in the same pass. For example, row 0 goes to y 208 and row
        // 2 to y 48.
        for (int i = 0, f = mItemList.Count; i < f; i++)
        {
            for (int j = i + 1; j < f; j++)
            {
                if (mItemList[i].SortVal > mItemList[j].SortVal)
                {
                    itemMission = mItemList[i];
                    mItemList[i] = mItemList[j];
                    mItemList[j] = itemMission;
                }
            }
            mItemList[i].transform.localPosition = new Vector3(0, 208 - ItemHeight * i);
        }
        RefershAward();
        mIsInit = true;
    }

    public void RefershAward()
    {
        // Totals are held in long so large reward amounts multiplied by claim counts don't
        // overflow int.
        long redbag = 0;
        long gold = 0;
        foreach (Item_Mission mission in mItemList)
        {
            // Only rows with outstanding claims count. A gift of PhonefareNum 50 with 3
            // outstanding claims adds 150 to the red-bag total.
            if (mission.mAwardCount > 0)
            {
                redbag += mission.vo_gift.PhonefareNum * mission.mAwardCount;
                gold += mission.vo_gift.GoldNum * mission.mAwardCount;
            }
        }
        mLbGetHongBao.text = redbag.ToString();
        mLbGetGold.text = gold.ToString();
    }

    public void RefershState(CMD_GP_InviteAwardGetRet cmd)
    {
        // On success, the claimed times are recorded and only the first row with a matching config
        // ID is recomputed, then the totals and the lobby's red dot are redone. On failure, the
        // server's text is shown and nothing changes.
        if (cmd.ResultCode == 0)
        {
            foreach (Item_Mission mission in mItemList)
            {
                if (mission.vo_invite.ID == cmd.ConfigID)
                {
                    // The claim is recorded first because mission.RefershState reads it back
                    // through GetTGAwardCount. If the order were swapped, the row would still show
                    // the old count.
                    TGMatchManager.AddTGAwardCount(mission.vo_invite.ID, cmd.Times);
                    mission.RefershState();
                    break;
                }
            }
            RefershAward();
            // Other listeners, such as a lobby red dot, get told the claimable state may have
            // changed.
            EventManager.Notifiy(GameEvent.Hall_TGMatchAward);
        }
        else
        {
            Tools.MessageHint(cmd.DescribeString);
        }
    }

    public override void OnButtonClick(GameObject obj)
    {

    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_mission":
                mItemMission = tf.gameObject;
                mItemMission.SetActive(false);
                break;
            case "scrollview_mission":
                mScrollviewMission = tf.GetComponent<UIScrollView>();
                break;
            // Both total labels start empty and are only filled by RefershAward once the rows
            // exist.
            case "item_lb_hongbao":
                mLbGetHongBao = tf.GetComponent<UILabel>();
                mLbGetHongBao.text = string.Empty;
                break;
            case "item_lb_gold":
                mLbGetGold = tf.GetComponent<UILabel>();
                mLbGetGold.text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// One invite goal. mCount is how many times the goal is met, and mAwardCount is how many of
    /// those are not yet claimed.
    /// </summary>
    public class Item_Mission : UIItem
    {
        public UILabel mLbInfo;
        public UILabel mLbAward;
        public UISprite mSprHongBao;
        public UISprite mSprGold;
        public GameObject mBtnLingQu;
        public BoxCollider mBoxLingQu;
        public UILabel mLbLingQu;
        public InviteVo vo_invite;
        public GiftVo vo_gift;

        /// <summary>
        /// True exactly when mAwardCount &gt; 0, which means the row is claimable. It is set only
        /// in RefershState.
        /// </summary>
        public bool mIsFinish;
        public int mCount = 0;
        public int mAwardCount;

        /// <summary>
        /// Claimable rows sort by their ID, and the rest sort by 10000 + ID, so every claimable row
        /// comes before any other as long as IDs stay below 10000. For example, claimable ID 3
        /// gives 3, while ID 1 with nothing to claim gives 10001.
        /// </summary>
        public int SortVal
        {
            get
            {
                if (mIsFinish)
                {
                    return vo_invite.ID;
                }
                return 10000 + vo_invite.ID;
            }
        }

        public void InitData(InviteVo vo, CMD_GP_QueryInviteAwardRecordRet cmd)
        {
            vo_invite = vo;
            vo_gift = SingleTon<FishConfig>.Instance.mGift.TryGet(vo_invite.GiftID);
            // mCount is reset to zero, so a config type other than 1 to 4 ends up with no
            // completions.
            mCount = 0;
            switch (vo_invite.Type)
            {
                case 1:
                    // Type 1 counts whole multiples of Value0 in the invite total. For example, 25
                    // invites with Value0 10 gives 2.
                    mCount = TGMatchManager.mInviteList.Count / vo.Value0;
                    break;
                case 2:
                    // Types 2, 3 and 4 each count the invitees whose recharge, ticket total or VIP
                    // level reaches Value0. Every qualifying invitee adds one.
                    foreach (tagInviteRecord record in TGMatchManager.mInviteList)
                    {
                        if (record.TotalRecharge >= vo.Value0)
                        {
                            mCount++;
                        }
                    }
                    break;
                case 3:
                    foreach (tagInviteRecord record in TGMatchManager.mInviteList)
                    {
                        if (record.TotalTicket >= vo.Value0)
                        {
                            mCount++;
                        }
                    }
                    break;
                case 4:
                    foreach (tagInviteRecord record in TGMatchManager.mInviteList)
                    {
                        if (record.VipLevel >= vo.Value0)
                        {
                            mCount++;
                        }
                    }
                    break;
            }
            // Runs after mCount is set, because RefershState derives mAwardCount from it.
            RefershState();
            // AwardText is a key into the string table, and the text it returns takes Value0 as
            // its {0} argument.
            mLbInfo.text = string.Format(StringTable.GetString(vo_invite.AwardText), vo_invite.Value0);
            // A gift with any phone-fare amount shows that amount and the red-bag icon. Only when
            // there is none does it show gold and the gold icon.
            if (vo_gift.PhonefareNum > 0)
            {
                mLbAward.text = string.Format("x{0}", UserManager.ToTicketStr(vo_gift.PhonefareNum));
                mSprHongBao.gameObject.SetActive(true);
                mSprGold.gameObject.SetActive(false);
            }
            else
            {
                mLbAward.text = string.Format("x{0}", vo_gift.GoldNum);
                mSprHongBao.gameObject.SetActive(false);
                mSprGold.gameObject.SetActive(true);
            }
        }

        public void RefershState()
        {
            // Outstanding = earned - claimed. With mCount 3 and 1 already claimed, the button
            // reads "领取x2".
            mAwardCount = mCount - TGMatchManager.GetTGAwardCount(vo_invite.ID);
            if (mAwardCount > 0)
            {
                mIsFinish = true;
                // The button is un-greyed and its collider turned on together, so it both looks
                // active and takes clicks.
                GameUtils.SetGray(mBtnLingQu, false);
                mBoxLingQu.enabled = true;
                mLbLingQu.text = string.Format("领取x{0}", mAwardCount);
            }
            else
            {
                // With nothing outstanding, the collider is turned off, so clicks no longer reach
                // OnButtonClick.
                mIsFinish = false;
                GameUtils.SetGray(mBtnLingQu, true);
                mBoxLingQu.enabled = false;
                mLbLingQu.text = "领取x0";
            }
        }
        public override void OnButtonClick(GameObject obj)
        {
            switch (obj.name)
            {
                case "item_btn_lingqu":
                    // One request claims every outstanding time at once, with Times cast to
                    // ushort. Nothing changes locally until the server answer reaches the parent's
                    // RefershState.
                    SingleTon<HttpServer>.Instance.Send<CMD_GP_InviteAwardGet>(NetCmdType.SUB_GP_INVITE_AWARD_GET, new CMD_GP_InviteAwardGet ()
                    {
                        UserID = UserManager.UserID,
                        ConfID = (uint)vo_invite.ID,
                        Times =(ushort) mAwardCount,
                        szMachineID = GameUtils.GetMachineID(),
                        LogonCode = UserManager.LogonCode
                    });
                    break;
            }
        }

        public override void OnNodeAsset(string name, Transform tf)
        {
            switch (name)
            {
                case "item_lb_info":
                    mLbInfo = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_val":
                    mLbAward = tf.GetComponent<UILabel>();
                    break;
                case "item_spr_redbag":
                    mSprHongBao = tf.GetComponent<UISprite>();
                    break;
                case "item_spr_gold":
                    mSprGold = tf.GetComponent<UISprite>();
                    break;
                case "item_btn_lingqu":
                    mBtnLingQu = tf.gameObject;
                    mBoxLingQu = tf.GetComponent<BoxCollider>();
                    break;
                case "item_lb_lingqu":
                    mLbLingQu = tf.GetComponent<UILabel>();
                    break;
            }
        }
    }
}
