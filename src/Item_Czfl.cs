/*
 * One row in a task list whose reward comes from a gift config: it shows progress toward a target,
 * the reward amount and a claim button, plus a list of players already recorded against the task.
 * InitData fills the row. SetGetState, AddSelfToRank and RefershState update it later, and SortVal
 * lets the owner order rows. vo.Value0 is the progress target and vo.Value1 the number of rank
 * places.
 */
using UnityEngine;

public class Item_Czfl : UIItem
{
    public UILabel        mLbInfo;
    public UISlider       mBarPro;
    public UILabel        mLbPro;
    public UILabel        mLbAward;
    public UISprite       mSprBtnGet;
    public BoxCollider    mBoxGet;
    public UILabel        mLbBtnGet;

    public RedTaskVo      vo;
    public long           mVal;
    public bool           mIsGet = false;
    tagRedTaskRank[]      mRanks;

    /// <summary>
    /// True only when the target is reached and the reward is still unclaimed.
    /// </summary>
    public bool IsFinish
    {
        get
        {
            if (!mIsGet && mVal >= vo.Value0)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Claimable rows sort first by ID, unfinished rows next at 10000 + ID, and claimed rows last
    /// at 20000 + ID. The groups stay apart only while IDs are below 10000.
    /// </summary>
    public int SortVal
    {
        get
        {
            if (mIsGet)
            {
                return 20000 + vo.ID;
            }

            if (mVal >= vo.Value0)
            {
                return vo.ID;
            }

            return 10000 + vo.ID;
        }
    }

    public void InitData(RedTaskVo vo, long val, bool is_get, tagRedTaskRank[] ranks)
    {
        this.vo = vo;
        this.mVal = val;
        this.mRanks = ranks;

        SetGetState(is_get);
        RefershPro();

        // The bar fraction is not clamped. The label caps the shown value at the target, so val
        // 1500 against Value0 1000 reads 1000/1000.
        mBarPro.value = val * 1.0f / this.vo.Value0;
        mLbPro.text = string.Format("{0}/{1}", Tools.ToStr(Mathf.Min((int)val, this.vo.Value0)), Tools.ToStr(this.vo.Value0));

        GiftVo gift = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mGift, this.vo.Gift);
        mLbAward.text = string.Format("{0}", gift.PhonefareNum);

        RefershState();
    }

    /// <summary>
    /// 刷新进度
    /// </summary>
    void RefershPro()
    {
        int rank_num;
        if (mRanks == null)
        {
            rank_num = 0;
        }
        else
        {
            rank_num = mRanks.Length;
        }

        // The second format argument is the number of places left. With Value1 = 10 and three
        // ranks, it shows 7.
        mLbInfo.text = string.Format(StringTable.GetString(this.vo.Text), Tools.ToStr(this.vo.Value0), Tools.ToStr(this.vo.Value1 - rank_num));
    }

    public void SetGetState(bool is_get)
    {
        mIsGet = is_get;
        RefershState();
    }

    /// <summary>
    /// Builds an array one slot longer and copies the old ranks into it, stopping unchanged if the
    /// player's nickname is already present. The player is then appended with the current local
    /// time, and the remaining-places text is refreshed.
    /// </summary>
    public void AddSelfToRank()
    {
        tagRedTaskRank[] ranks;

        if (mRanks == null)
        {
            ranks = new tagRedTaskRank[1];
        }
        else
        {
            ranks = new tagRedTaskRank[mRanks.Length + 1];
        }

        for (int i = 0; i < ranks.Length - 1; i++)
        {
            // 已经在排行中
            if (mRanks[i].NickName == UserManager.NickName)
            {
                return;
            }

            ranks[i] = mRanks[i];
        }

        ranks[ranks.Length - 1] = new tagRedTaskRank() 
        { 
            NickName = UserManager.NickName, 
            RecordTime = TimeManager.LocalTime 
        };

        mRanks = ranks;

        RefershPro();
    }
  
    /// <summary>
    /// 刷新领取状态
    /// </summary>
    public void RefershState()
    {
        // 已领取
        if (mIsGet)
        {
            mLbBtnGet.text = "已领取";
            SetBtnEnable(false);
        }
        // 领取完了
        else if (vo.Type == 3 && mRanks != null && mRanks.Length >= vo.Value1)
        {
            mLbBtnGet.text = "已领完";
            SetBtnEnable(false);
        }
        // 可领取
        else if (mVal >= vo.Value0)
        {
            mLbBtnGet.text = "领取";
            SetBtnEnable(true);
        }
        else
        {
            mLbBtnGet.text = "领取";
            SetBtnEnable(false);
        }
    }

    /// <summary>
    /// Greying changes only the look; disabling the collider is what blocks clicks.
    /// </summary>
    private void SetBtnEnable(bool is_enable)
    {
        mSprBtnGet.IsGray = !is_enable;
        mLbBtnGet.IsGray = !is_enable;
        mBoxGet.enabled = is_enable;
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "item_btn_get":
                // Shows a loading indicator for up to 6 seconds and sends the claim request. The
                // claimed state is not set here; it comes later through SetGetState.
                Tools.ShowLoad("领取中...", 6.0f);
                CMD_GP_RebateAwardReq req = new CMD_GP_RebateAwardReq()
                {
                    UserID = UserManager.UserID,
                    TaskID = vo.ID,

                    szMachineID = GameUtils.GetMachineID(),
                    LogonCode = UserManager.LogonCode
                };
                HttpClient.Send(NetCmdType.SUB_GP_REBATE_AWARD, req);
                break;
            case "item_btn_rank":
                UI_CZFL_Rank ui = UI.EnterUI<UI_CZFL_Rank>(GameEnum.All);
                ui.InitData(vo, mRanks);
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
            case "item_bar_pro":
                mBarPro = tf.GetComponent<UISlider>();
                break;
            case "item_lb_pro":
                mLbPro = tf.GetComponent<UILabel>();
                break;
            case "item_lb_award":
                mLbAward = tf.GetComponent<UILabel>();
                break;
            case "item_btn_get":
                mSprBtnGet = tf.GetComponent<UISprite>();
                mBoxGet = tf.GetComponent<BoxCollider>();
                break;
            case "item_lb_btn_get":
                mLbBtnGet = tf.GetComponent<UILabel>();
                break;
        }
    }
}
