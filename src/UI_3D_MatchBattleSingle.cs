/*
 * Drives the single-player match screen, where the player's own score climbs through point tiers
 * taken from MatchManager, each tier with an award. RefershNextScore finds the tier already
 * reached and the next one. InitData and OnRefershRecode use these to fill the labels and the
 * progress bar, which shows how far the score has moved from the current tier towards the next.
 * When a gold change crosses into a new tier, OnRefershRecode plays the award effects and pushes
 * the bar target past 1, and Update wraps the bar back to the start of the new tier. OnNodeAsset
 * binds the widgets first, and the gold-change subscription lasts from OnNodeLoad to OnExit.
 */
using UnityEngine;

public class UI_3D_MatchBattleSingle : UILayer
{
    public Transform mTfMenuInfo;
    public GameObject mBtnXiaLa;
    public GameObject mMenuBG;
    public UILabel mLbTime;
    public UITexture mTexturePlayer;
    public UISprite mSprFrame;
    public UILabel mLbVip;
    public UILabel mLbCurPro;
    public UISprite mProAward;
    public Transform mEffPro;
    public Transform mTfGoldBag;
    public GameObject mEffAward;
    public UILabel mLbTotalAward;
    public UILabel mLbYiGold;

    /// <summary>
    /// Points of the tier already reached and of the next tier, as set by RefershNextScore. Both
    /// are 0 when no tiers exist.
    /// </summary>
    private long mCurScore;
    private long mNextScore;
    /// <summary>
    /// Award of the next tier and award of the tier already reached.
    /// </summary>
    private long mNextAward;
    private long mCurAward;
    private bool mIsShowMenu;
    /// <summary>
    /// Set when a tier is crossed. While it is set, the bar target lies above 1 until Update wraps
    /// it.
    /// </summary>
    private bool mIsFull;
    private float _time;
    private float anim_time = 0.1f;
    /// <summary>
    /// -1 marks that no score has arrived yet. The first OnRefershRecode places the bar directly
    /// instead of easing it.
    /// </summary>
    private float mTargetPro = -1f;

    public void InitData()
    {
        FishGameManager.InitData();
        // Auto-fire is switched on as soon as the single match starts.
        FishGameManager.SetAutoShot(true);
        Vector3 dv = mTfMenuInfo.localPosition;
        dv.x *= Resolution.ViewAdaptAspect;
        mTfMenuInfo.localPosition = dv;

        ShowMenu(false);
        SetDownCount(MatchManager.mMatchTime);

        long score = SceneLogic.Instance.FModel.GetScoreBySeat(RoleInfoModel.Self.ChairSeat);

        UserManager.SetPlayerIcon(mTexturePlayer, (ushort)RoleInfoModel.Self.FaceID);
        UserManager.SetIconFrame(mSprFrame, (int)RoleInfoModel.Self.Vip);
        UserManager.SetVIP(mLbVip, (int)RoleInfoModel.Self.Vip);
        RefershNextScore(score);

        // The big label shows the next tier's award. The label for the award already reached
        // appears only once that award is above zero.
        mLbTotalAward.text = mNextAward.ToString();

        if (mCurAward > 0)
        {
            mLbYiGold.gameObject.SetActive(true);
            mLbYiGold.text = mCurAward.ToString();
        }
        else
        {
            mLbYiGold.gameObject.SetActive(false);
        }       
    }

    /// <summary>
    /// Walks the tiers in order until it finds one above gold. Example: points {100, 300, 600},
    /// awards {10, 30, 60} and gold 350 give current 300/30 and next 600/60. Once gold reaches the
    /// last tier, next and current are the same tier, so mNextScore &gt; mCurScore no longer holds
    /// and no further tier-up fires. mAward needs at least as many entries as mPoint.
    /// </summary>
    public void RefershNextScore(long gold)
    {
        uint[] tmp_score = MatchManager.mPoint;
        // The reached award starts at 0, so a gold below the first tier shows no award.
        mCurAward = 0;
        if (tmp_score != null && tmp_score.Length > 0)
        {
            mCurScore = 0;
            mNextScore = 0;
            for (int i = 0; i < tmp_score.Length; i++)
            {
                mNextScore = tmp_score[i];
                mNextAward = MatchManager.mAward[i];
                if (gold < tmp_score[i])
                {
                    break;
                }
                mCurAward = MatchManager.mAward[i];
                mCurScore = tmp_score[i];
            }
        }
        else
        {
            mNextAward = 0;
            mCurScore = 0;
            mNextScore = 0;
        }
    }

    public void OnRefershRecode(object o)
    {
        if(!RoleInfoModel.IsInRoom)
        {
            return;
        }
        long gold = SceneLogic.Instance.FModel.GetScoreBySeat(RoleInfoModel.Self.ChairSeat);
        // A tier is crossed only when gold reaches the next tier and that tier lies above the
        // current one.
        if (gold >= mNextScore && mNextScore > mCurScore)
        {
            mIsFull = true;
            // Keeps the old next-tier award, which is the award just won, before RefershNextScore
            // moves on to the following tier.
            long tmp_gold = mNextAward;
            RefershNextScore(gold);

            mEffAward.SetActive(true);
            GameUtils.PlayPS(mEffAward);

            ActionNumAnim an = mLbTotalAward.GetComponent<ActionNumAnim>();
            if(an == null)
            {
                an = mLbTotalAward.gameObject.AddComponent<ActionNumAnim>();
            }
            // Counts the big label up from the award just won to the new next award over one
            // second. Both values are cast to int.
            an.StartPlay(mLbTotalAward, 1f, (int)tmp_gold, (int)mNextAward);
            
            // Pops the label to 1.5 scale, then brings it back to 1 after 0.8 s.
            TweenScale.Begin(mLbTotalAward.gameObject, 0.2f, new Vector3(1.5f, 1.5f, 1.5f));
            TimeManager.DelayExec(mLbTotalAward, 0.8f,
                () =>
                {
                    TweenScale.Begin(mLbTotalAward.gameObject, 0.2f, Vector3.one);
                });

            // Opens the tier-up panel with the award just won and the new target score and award.
            UI.EnterUI<UI_3D_MatchTick>(GameEnum.Fish_3D).InitData(tmp_gold, mNextScore, mNextAward);

            if (mCurAward > 0)
            {
                mLbYiGold.gameObject.SetActive(true);
                mLbYiGold.text = mCurAward.ToString();
            }
            else
            {
                mLbYiGold.gameObject.SetActive(false);
            }

            AudioManager.PlayAudio(GameEnum.Fish_3D, SingleTon<FishConfig>.Instance.AudioConf.match1upgrade);
            // Flies gold from the award label to the gold bag. The difference between the new next
            // award and the award just won is passed as the amount.
            SceneLogic.Instance.EffectMgr.GoldEffect.ShowGoldEffect(SceneLogic.Instance.FModel.SelfClientSeat,
                                                                   false,
                                                                   mLbTotalAward.transform.position, (int)(mNextAward - tmp_gold), 50,
                                                                   mTfGoldBag.transform.position, 2, 500, 0.7f, 2.5f);
        }

        // Shows the score over the next tier, for example 350/600.
        mLbCurPro.text = string.Format("{0}/{1}", gold, mNextScore);

        float pro;
        // Progress within the tier: with current 300, next 600 and gold 450, pro = 150 / 300 =
        // 0.5. Above the next tier it is capped at 1, and with no next tier it is 0.
        if (mNextScore > mCurScore)
        {
            if (gold > mNextScore)
            {
                pro = 1f;
            }
            else
            {
                pro = (float)(gold - mCurScore) / (float)(mNextScore - mCurScore);
            }
            
        }
        else
        {
            pro = 0;
        }
        if (mTargetPro == -1f)
        {
            SetPro(pro);
        }
        mTargetPro = pro;

        // A tier-up adds 1, so the bar first runs on to full before Update wraps it. For example,
        // a bar at 0.9 with new-tier progress of 0.2 gets target 1.2, fills to 1, then wraps to
        // continue towards 0.2.
        if (mIsFull)
        {
            mTargetPro += 1f;
        }
    }

    public void SetPro(float pro)
    {
        mProAward.fillAmount = pro;
        // The effect follows the fill edge, kept between 7% and 98.5% of the bar width.
        mEffPro.localPosition = new Vector3(mProAward.width * Mathf.Clamp(mProAward.fillAmount, 0.07f, 0.985f), 0f);
    }

    public void ShowMenu(bool is_show)
    {
        mIsShowMenu = is_show;
        if (is_show)
        {
            mBtnXiaLa.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
            TweenPosition.Begin(mMenuBG, anim_time, new Vector3(0f, 60f));
        }
        else
        {
            mBtnXiaLa.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            TweenPosition.Begin(mMenuBG, anim_time, new Vector3(0f, 666f));
        }
    }

    public void SetDownCount(int time)
    {
        if (time < 0)
        {
            LogMgr.LogError("error_time:" + time);
            time = 0;
        }
        mLbTime.text = string.Format("{0:00}:{1:00}", time / 60, time % 60);
    }

    void Update()
    {
        // Nothing to move towards until the first score has set the target.
        if (mTargetPro != -1f && mProAward.fillAmount != mTargetPro)
        {
            float abs = Mathf.Abs(mProAward.fillAmount - mTargetPro);
            // Uses the same easing as the PK screen: the bar moves at least 0.1 per second, and
            // faster when the gap is large.
            float p = Mathf.Lerp(mProAward.fillAmount, mTargetPro, Mathf.Max(Time.deltaTime * 0.1f / abs, abs * 0.1f));
            // The wrap takes 1 from both the value and the target, so the gap between them is
            // kept. Lerp stops at a target of exactly 1, so reaching 1 wraps too.
            if (mIsFull && p >= 1f)
            {
                mIsFull = false;
                p--;
                mTargetPro -= 1;
            }
            SetPro(p);
        }

        FishGameManager.Update(Time.deltaTime);

        // The countdown takes at most one second per frame, and ends the match at zero exactly as
        // the PK screen does.
        if (MatchManager.mMatchTime > 0 && MatchManager.mIsRun)
        {
            _time += Time.deltaTime;
            if (_time >= 1f)
            {
                _time--;
                MatchManager.mMatchTime--;
                SetDownCount(MatchManager.mMatchTime);
                if (MatchManager.mMatchTime <= 0)
                {
                    MatchManager.mIsRun = false;
                    UI.EnterUI<UI_3D_MatchWaiting>(GameEnum.Fish_3D);
                }
            }
        }

        if (MatchManager.mWaitTime > 0f)
        {
            MatchManager.mWaitTime -= Time.deltaTime;
        }
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.GetChild(0).localScale = Vector3.one * 1.5f;
        }
        FishGameManager.BattleUI = mTf;
        // Every gold change updates the tier progress. OnExit removes this handler.
        EventManager.RegisterGlobalMsg("Msg_GoldNumChange", new System.Action<object>(OnRefershRecode));
    }

    public override void OnEnter()
    {

    }

    public override void OnExit()
    {
        EventManager.UnRegisterGlobalMsg("Msg_GoldNumChange", new System.Action<object>(OnRefershRecode));
        FishGameManager.Shutdown();
    }

    /// <summary>
    /// Does nothing on this screen, which binds no auto-fire or auto-lock buttons.
    /// </summary>
    public void SetAutoLaunch(bool is_auto)
    {
        
    }

    public void SetAutoLock(bool is_auto)
    {
        
    }

    /// <summary>
    /// Offers the same menu actions as the PK screen, without the auto-fire and auto-lock toggles.
    /// </summary>
    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_xiala":
                ShowMenu(!mIsShowMenu);
                break;
            case "btn_setting":
                UI.EnterUI<UI_setting_new>().InitData(true);
                break;
            case "btn_rule":
                if(RoleInfoModel.GameMode == EnumGameMode.Mode_PK_Single)
                {
                    UI.EnterUI<UI_3D_MatchRuleSingle>(GameEnum.Fish_3D).InitData();
                }
                else
                {
                    UI.EnterUI<UI_3D_MatchRulePK>(GameEnum.Fish_3D);
                }
                break;
            case "btn_exit":
                UI.EnterUI<UI_3D_MatchExit>(GameEnum.Fish_3D).InitData();
                break;
            case "btn_tujian":
                UI.EnterUI<UI_TuJian>(GameEnum.Fish_3D).InitData(SceneLogic.Instance.GetRoomCfgID(), 0);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "menu_info":
                mTfMenuInfo = tf;
                break;
            case "btn_xiala":
                mBtnXiaLa = tf.gameObject;
                break;
            case "spr_bg_menu":
                mMenuBG = tf.gameObject;
                break;
            case "lb_time":
                mLbTime = tf.GetComponent<UILabel>();
                break;
            case "texture_player":
                mTexturePlayer = tf.GetComponent<UITexture>();
                break;
            case "spr_frame":
                mSprFrame = tf.GetComponent<UISprite>();
                break;
            case "lb_vip":
                mLbVip = tf.GetComponent<UILabel>();
                break;
            case "spr_pro":
                mProAward = tf.GetComponent<UISprite>();
                break;
            case "eff_pro":
                mEffPro = tf;
                break;
            case "eff_award":
                mEffAward = tf.gameObject;
                // The award effect starts hidden and is activated only on a tier-up.
                mEffAward.SetActive(false);
                break;
            case "item_goldbag":
                mTfGoldBag = tf;
                break;
            case "lb_gold":
                mLbTotalAward = tf.GetComponent<UILabel>();
                break;
            case "lb_cur_pro":
                mLbCurPro = tf.GetComponent<UILabel>();
                break;
            case "lb_yi_gold":
                mLbYiGold = tf.GetComponent<UILabel>();
                break;
        }
    }
}
