/*
 * Leaderboard window filled from a CMD_GR_HeroFishRankListRet command. OnNodeLoad registers for
 * SUB_GR_HERO_FISH_RANK, OnNetHandle decodes the pack into InitData, and OnExit unregisters.
 * InitData reuses or creates one Item_Rank row per list entry, stacks the rows down the scroll
 * view, and fills the separate item_self row with the local player's rank and the command's Score.
 * Each row shows a medal, a number or a no-rank label based on its rank, and takes its award from
 * the FishConfig rank table.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 女王排行榜
/// </summary>
[UIWindow(UIResPath.UI_HeroRank, GameEnum.Fish_3D)]
public class UI_HeroRank : UILayer
{
    public UIScrollView mScrollView;

    public Item_Rank item_rank;
    public Item_Rank item_self;

    #region 内部类
    public class Item_Rank : UIItem
    {
        /// <summary>
        /// Medal objects for ranks 1, 2 and 3, filled by index in OnNodeAsset from item_spr_rank1
        /// to item_spr_rank3.
        /// </summary>
        public UnityEngine.GameObject[] mObjRank = new GameObject[3];

        public UILabel mLbRank;
        public UILabel mLbNoRank;
        public UITexture mTexturePlayer;
        public UISprite mSprFrame;
        public UISprite mSprMember;
        public UILabel mLbVIP;
        public UILabel mLbName;
        public UILabel mLbGold;
        public UILabel mLbAward;

        public int mRank;
        public tagRankInfo msg_rank;
        public HeroRankVo vo_rank;

        public Item_Rank()
        {

        }

        /// <summary>
        /// Rank is 1-based, and zero or below means unranked; the self row passes -1 when the
        /// player is not in the list. All labels and mObjRank must already be bound through
        /// OnNodeAsset.
        /// </summary>
        public void InitData(int rank, tagRankInfo msg)
        {
            mRank = rank;
            msg_rank = msg;

            // The award config is looked up by rank. A null result makes the award label show 0
            // further down.
            vo_rank = StaticMn.Get<int, HeroRankVo>(SingleTon<FishConfig>.Instance.mHeroRanks, mRank);

            // Example: rank 7 hides all medals and prints 7. Rank 2 activates only mObjRank[1].
            // Rank -1 hides the medals and the number and shows the no-rank label. Labels are
            // hidden through alpha rather than SetActive.
            if (mRank > 3)
            {
                for (int i = 0; i < mObjRank.Length; i++)
                {
                    mObjRank[i].SetActive(false);
                }
                mLbNoRank.alpha = 0;
                mLbRank.alpha = 1;
                mLbRank.text = mRank.ToString();
            }
            else if (mRank > 0)
            {
                for (int i = 0; i < mObjRank.Length; i++)
                {
                    mObjRank[i].SetActive(i + 1 == mRank);
                }
                mLbNoRank.alpha = 0;
                mLbRank.alpha = 0;
            }
            else
            {
                for (int i = 0; i < mObjRank.Length; i++)
                {
                    mObjRank[i].SetActive(false);
                }
                mLbNoRank.alpha = 1;
                mLbRank.alpha = 0;
            }

            UserManager.SetPlayerIcon(mTexturePlayer, msg.FaceID);

            // The frame and the VIP label are both derived from VipLevel cast to int.
            UserManager.SetIconFrame(mSprFrame, (int)msg.VipLevel);

            UserManager.SetVIP(mLbVIP, (int)msg.VipLevel);
            UserManager.SetMember(mSprMember, mLbName, msg.MemberOrder);
            mLbName.text = msg.NickName;
            mLbGold.text = msg.Score.ToString();

            if (vo_rank == null)
            {
                mLbAward.text = "0";
            }
            else
            {
                mLbAward.text = vo_rank.GoldNum.ToString();
            }
        }

        public override void OnButtonClick(GameObject obj)
        {

        }

        public override void OnNodeAsset(string name, Transform tf)
        {
            switch (name)
            {
                case "item_spr_rank1":
                    mObjRank[0] = tf.gameObject;
                    break;
                case "item_spr_rank2":
                    mObjRank[1] = tf.gameObject;
                    break;
                case "item_spr_rank3":
                    mObjRank[2] = tf.gameObject;
                    break;
                case "item_lb_rank":
                    mLbRank = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_no_rank":
                    mLbNoRank = tf.GetComponent<UILabel>();
                    break;
                case "item_texture_icon":
                    mTexturePlayer = tf.GetComponent<UITexture>();
                    break;
                case "item_spr_frame":
                    mSprFrame = tf.GetComponent<UISprite>();
                    break;
                case "item_spr_member":
                    mSprMember = tf.GetComponent<UISprite>();
                    break;
                case "item_lb_vip":
                    mLbVIP = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_name":
                    mLbName = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_gold":
                    mLbGold = tf.GetComponent<UILabel>();
                    break;
                case "item_lb_award":
                    mLbAward = tf.GetComponent<UILabel>();
                    break;
            }
        }
    }

    #endregion

    #region 数据
    /// <summary>
    /// Vertical spacing between rows, used when InitData positions each row.
    /// </summary>
    int ItemHeight = 76;
    /// <summary>
    /// Pool of the rows created so far. Rows are only ever added, then hidden and reused on later
    /// refreshes.
    /// </summary>
    List<Item_Rank> mItemList = new List<Item_Rank>() ;
    #endregion

    public UI_HeroRank()
    {

    }

    public void InitData(CMD_GR_HeroFishRankListRet cmd)
    {
        // Stays -1 unless the local UserID is found in the list. The loop does not stop at a
        // match, so if the ID appears more than once the last position wins.
        int mine_rank = -1;
        Item_Rank item;

        // Every pooled row is hidden first, so rows past the new list length stay hidden when the
        // list shrinks.
        foreach (var mItem in mItemList)
        {
            mItem.mObj.SetActive(false);
        }

        for (int i = 0; i < cmd.RankList.Length; i++)
        {
            if (cmd.RankList[i].UserID == RoleInfoModel.Self.UserID)
                mine_rank = i+1;

            // Reuses the pooled row at this index if there is one. Otherwise a new row is added
            // from the item_rank template under the scroll view and appended to the pool.
            if(mItemList.Count > i)
            {
                item = mItemList[i];
                item.mObj.SetActive(true);
            }
            else
            {
                item = this.AddItem<Item_Rank>(item_rank, mScrollView.transform);
                mItemList.Add(item);
            }
            item.InitData(i+1,cmd.RankList[i]);
            // Rows step down by ItemHeight from y=157: index 0 sits at 157, index 1 at 81 and
            // index 2 at 5.
            item.mTf.localPosition = new Vector3(0, 157 - ItemHeight * i);
        }

        // The self row is built from RoleInfoModel.Self, except Score, which comes from the
        // command.
        item_self.InitData(mine_rank, new tagRankInfo()
        {
            FaceID = (ushort)RoleInfoModel.Self.FaceID,
            UserID = RoleInfoModel.Self.UserID,
            MemberOrder = (byte)RoleInfoModel.Self.MemberOrder,
            NickName = RoleInfoModel.Self.NickName,
            Score = cmd.Score,
            VipLevel = RoleInfoModel.Self.Vip,
        });
    }

    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GR_HERO_FISH_RANK:
                InitData(pack.ToObj<CMD_GR_HeroFishRankListRet>());
                break;
        }
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }

        NetEventManager.RegisterEvent(NetCmdType.SUB_GR_HERO_FISH_RANK, OnNetHandle);
    }

    public override void OnEnter()
    {

    }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_HERO_FISH_RANK, OnNetHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "scrollview":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;

            case "item_mission":
                // The template row is hidden, so only the rows InitData activates are visible in
                // the list.
                item_rank = this.BindItem<Item_Rank>(tf);
                item_rank.mObj.SetActive(false);
                break;
            case "info_self":
                item_self = this.BindItem<Item_Rank>(tf);
                break;
        }
    }
}
