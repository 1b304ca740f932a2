/*
 *
 *红包战
*/
using System;
using System.Collections.Generic;
using UnityEngine;

#region  谱子
public partial class UI_Redbattle : UILayer
{
	/// <summary>
	/// The grid under which SetMenu creates the reward views and repositions them.
	/// </summary>
	public UIGrid mGridAward;
	public Item_RedBattle item_red;
	public UILabel mLbDayTicket;
	public UILabel mLbLottery;
	public UIProgressBar mBarLottery;
	public UILabel mLbLotteryTip;
	public GameObject mBtnNext;
	public GameObject mBtnLottery;
	/// <summary>
	/// Collider of the Lottery button, which RefershBtn enables only when the displayed tier is the
	/// reached one.
	/// </summary>
	public BoxCollider mBoxLottery;
	/// <summary>
	/// SetMenu and StartTurn enable this collider while their animations run. It starts disabled at
	/// load.
	/// </summary>
	public BoxCollider mBoxCollider;
	/// <summary>
	/// Exactly one of the two tip toggle buttons is visible at a time, as set by SetTipOP.
	/// </summary>
	public GameObject mBtnTipOn;
	public GameObject mBtnTipOff;
}
#endregion
public partial class UI_Redbattle : UILayer
{

    /// <summary>
    /// Both arrays are indexed like the menu buttons, 0 to 5. OnNodeAsset fills each slot from
    /// menu_N_select and menu_N, and SetMenu shows the selected variant for one slot and the normal
    /// variant for the rest.
    /// </summary>
    public GameObject[] mMenuSelect = new GameObject[6];
    public GameObject[] mMenuNormal = new GameObject[6];
    /// <summary>
    /// Pooled reward views for the displayed tier. SetMenu reuses entries by position, clones
    /// missing ones from item_red and destroys surplus ones, so after SetMenu the count matches the
    /// tier's Item array.
    /// </summary>
    public List<Item_RedBattle> mItemList = new List<Item_RedBattle>();

    /// <summary>
    /// vo_red_war is the tier on display. vo_cur_gift is the highest tier the player's Lotterty has
    /// reached, or the first tier if none. vo_next_gift is the first tier not yet reached, null
    /// once all are reached. CheckCurGift sets the last two.
    /// </summary>
    public RedWarVo vo_red_war;
    public RedWarVo vo_cur_gift;
    public RedWarVo vo_next_gift;
    /// <summary>
    /// Number of tiers reached, taking tier IDs as list index plus one. Example with Consume 100,
    /// 300, 600 and IDs 1 to 3: Lotterty 350 makes the 600 tier next, so the result is 2. Lotterty
    /// 50 gives 0. Lotterty 700 leaves vo_next_gift null and gives the list count, 3.
    /// </summary>
    public int CurGiftID
    {
        get
        {
            return vo_next_gift == null ? SingleTon<FishConfig>.Instance.mRedWars.Count : vo_next_gift.ID - 1;
        }
    }

    /// <summary>
    /// CheckCurGift must run first, because SetMenu's index comes from vo_cur_gift, so the display
    /// opens on the reached tier.
    /// </summary>
    void InitData()
    {
        CheckCurGift();

        SetMenu(vo_cur_gift.ID - 1);
    }

    /// <summary>
    /// With is_save, the choice is stored per tier, keyed by the displayed tier's ID minus one, and
    /// Fish3D_RedBattTip is raised. SetMenu calls this without saving, only to reflect the stored
    /// value.
    /// </summary>
    void SetTipOP(bool is_op, bool is_save)
    {
        mBtnTipOn.SetActive(is_op);
        mBtnTipOff.SetActive(!is_op);

        if (is_save)
        {
            //保存下 
            GameConfig.SetRedBattleTip(vo_red_war.ID - 1, is_op);
            EventManager.Notifiy(GameEvent.Fish3D_RedBattTip, null);
        }
    }

    /// <summary>
    /// mPreIndex is the reward view the spin currently highlights. mAwardInfo holds the prize from
    /// the last successful award reply until Update shows it.
    /// </summary>
    int mPreIndex = 0;
    AwardInfo mAwardInfo;
    /// <summary>
    /// Switches the display to tier index (0-based into mRedWars) and rebuilds the reward views. It
    /// then plays the entry tween and refreshes the counters, buttons and tip toggle for that tier.
    /// </summary>
    public void SetMenu(int index)
    {
        for (int i = 0; i < mMenuSelect.Length; i++)
        {
            mMenuSelect[i].SetActive(index == i);
            mMenuNormal[i].SetActive(index != i);
        }
        vo_red_war = SingleTon<FishConfig>.Instance.mRedWars[index];

        Item_RedBattle item;
        //初始化按钮
        for (int i = 0; i < vo_red_war.Item.Length; i++)
        {
            // Reuse the view at this position if one exists; otherwise clone the template under
            // the grid.
            if (mItemList.Count > i)
            {
                item = mItemList[i];
                item.mObj.SetActive(true);
            }

            else
            {
                item = AddItem<Item_RedBattle>(this.item_red, mGridAward.transform);
                mItemList.Add(item);
            }
            item.InitData(vo_red_war.Item[i], vo_red_war.ItemNum[i]);
        }
        // Walks backwards so that RemoveAt does not shift the entries still to be removed.
        for (int i = mItemList.Count - 1; i >= vo_red_war.Item.Length; i--)
        {
            mItemList[i].mObj.SetActive(false);
            GameObject.Destroy(mItemList[i].mObj);
            mItemList.RemoveAt(i);
        }
        // The spin highlight may have been on a removed view.
        if (mPreIndex >= mItemList.Count)
        {
            mPreIndex = 0;
        }

        mGridAward.Reposition();
        mGridAward.Reposition();
        // The collider stays enabled while the tween plays and is turned off by the delayed call
        // below.
        mBoxCollider.enabled = true;
        // Each active view scales in from zero over 0.3 s, starting 0.1 s after the previous one.
        // With four views the delays are 0, 0.1, 0.2 and 0.3, and delay ends at 0.4.
        float delay = 0;
        for (int i = 0; i < mItemList.Count; i++)
        {
            item = mItemList[i];
            if (item.mObj.activeSelf)
            {
                item.mTf.localScale = Vector3.zero;
                var ts = TweenScale.Begin(item.mObj, 0.3f, Vector3.one);
                ts.delay = delay;
                ts.animationCurve = UI.ShowAnimCurve;
                delay += .1f;
            }
        }

        // Runs after the accumulated stagger delay. The null check covers the collider being
        // destroyed before the delayed call fires.
        TimeManager.DelayExec(delay, () =>
        {
            if (mBoxCollider != null) mBoxCollider.enabled = false;
        });

        RefershLottery();

        SetTipOP(GameConfig.GetRedBattleTip(index), false);
        return;
    }


    /// <summary>
    /// Compares the tier's ID with CurGiftID. A higher tier shows a grayed Lottery button with its
    /// collider off, and the reached tier shows a live Lottery button. A lower tier shows the Next
    /// button, which jumps to the reached tier.
    /// </summary>
    void RefershBtn(RedWarVo vo)
    {
        if (vo.ID > CurGiftID)
        {
            mBtnNext.SetActive(false);
            mBtnLottery.SetActive(true);
            GameUtils.SetGray(mBtnLottery, true);
            mBoxLottery.enabled = false;
        }
        else if (vo.ID == CurGiftID)
        {
            mBtnNext.SetActive(false);
            mBtnLottery.SetActive(true);
            GameUtils.SetGray(mBtnLottery, false);
            mBoxLottery.enabled = true;
        }
        else
        {
            mBtnNext.SetActive(true);
            mBtnLottery.SetActive(false);
        }
    }

    /// <summary>
    /// Takes the first tier in list order whose Consume exceeds Lotterty as the next tier, so it
    /// relies on ascending Consume. The current tier is the one before it, clamped to index 0 when
    /// no tier is reached.
    /// </summary>
    void CheckCurGift()
    {
        //                 /当前抽奖信息
        vo_next_gift = null;
        for (int i = 0; i < SingleTon<FishConfig>.Instance.mRedWars.Count; ++i)
        {
            if (RoleInfoModel.Lotterty < SingleTon<FishConfig>.Instance.mRedWars[i].Consume)
            {
                vo_next_gift = SingleTon<FishConfig>.Instance.mRedWars[i];
                break;
            }
        }
        //       //当前可抽奖礼包
        vo_cur_gift = SingleTon<FishConfig>.Instance.mRedWars[Mathf.Max(0, CurGiftID - 1)];

    }

    /// <summary>
    /// Recomputes the current and next tiers and redraws the counters for the displayed tier. It
    /// returns early until a tier has been shown.
    /// </summary>
    public void RefershLottery()
    {
        if (vo_red_war == null) return;
        CheckCurGift();

        mLbDayTicket.text = RoleInfoModel.DayTicket.ToString();
        // Once Consume is met, the bar is full and Tip_153 names the tier. Otherwise the bar shows
        // the fraction and Tip_136 gets the shortfall: Lotterty 120 against Consume 300 gives 0.4
        // and a shortfall of 180.
        if (RoleInfoModel.Lotterty >= vo_red_war.Consume)
        {
            mBarLottery.value = 1f;
            mLbLottery.text = string.Format("{0}/{1}", RoleInfoModel.Lotterty, vo_red_war.Consume);
            mLbLotteryTip.text = string.Format(StringTable.GetString("Tip_153"), StringTable.GetString(vo_red_war.Name));
        }
        else
        {
            mBarLottery.value = (float)RoleInfoModel.Lotterty / (float)vo_red_war.Consume;
            mLbLottery.text = string.Format("{0}/{1}", RoleInfoModel.Lotterty, vo_red_war.Consume);
            mLbLotteryTip.text = string.Format(StringTable.GetString("Tip_136"), vo_red_war.Consume - RoleInfoModel.Lotterty, StringTable.GetString(vo_red_war.Name));
        }
        RefershBtn(vo_red_war);
      
      
    }


    /// <summary>
    /// Moves the highlight from the previous view to index, wrapping by the view count, and plays
    /// the move sound on each step.
    /// </summary>
    void SetIndex(int index)
    {
        mItemList[mPreIndex].SetSelect(false);
        mPreIndex = index % mItemList.Count;
        mItemList[mPreIndex].SetSelect(true);
        AudioManager.PlayAudio(GameEnum.All, SingleTon<FishConfig>.Instance.AudioConf.HeroWarMove, false, 1);
    }


    /// <summary>
    /// Spin schedule of pairs, each an elapsed time in seconds and the view index to highlight at
    /// that time. Update consumes it from the front while _tran_time counts up.
    /// </summary>
    List<KeyValuePair<float, int>> mTranList = new List<KeyValuePair<float, int>>();
    float _tran_time = 0;
    /// <summary>
    /// Builds six full laps plus target steps, so the final index t % count equals target when
    /// target is below count. Steps start 0.2 s apart and shrink by 0.02 s over the first seven
    /// steps to 0.06 s. They stay there, then grow by 0.037 s over the last nine, and a final 0.5 s
    /// pause precedes landing. With 8 views and target 3, t is 51 and lands on view 3.
    /// </summary>
    void StartTurn(int target)
    {
        SetIndex(0);
        _tran_time = 0;
        mTranList.Clear();
        int count = mItemList.Count;
        float tt = 0;
        float sub = .2f;
        int t = count * 6 + target;
        int s1 = 8;
        int e1 = t - 10;
        for (int i = 1; i < t; i++)
        {
            tt += sub;
            if (i < s1)
            {
                sub -= .02f;
            }
            else if (i > e1)
            {
                sub += .037f;
            }
            mTranList.Add(new KeyValuePair<float, int>(tt, i % count));
        }
        mTranList.Add(new KeyValuePair<float, int>(tt + .5f, t % count));
        // The collider stays enabled for the whole spin; Update disables it after showing the
        // award.
        mBoxCollider.enabled = true;

    }

    /// <summary>
    /// While entries remain, it advances the clock and, once due, drops every passed entry and
    /// highlights only the latest, so slow frames skip steps instead of lagging. When the list
    /// empties, a 0.3 s countdown starts. When that expires, Fish3D_Lottery is raised, mAwardInfo
    /// is shown through UI_GetAward and the collider is disabled.
    /// </summary>
    void Update()
    {
        if (mTranList.Count > 0)
        {
            _tran_time += Time.deltaTime;
            if (_tran_time >= mTranList[0].Key)
            {
                int index;
                KeyValuePair<float, int> kv;
                do
                {
                    kv = mTranList[0];
                    index = kv.Value;
                    mTranList.RemoveAt(0);
                } while (mTranList.Count > 0
                && _tran_time >= mTranList[0].Key);
                SetIndex(index);
                if (mTranList.Count == 0)
                {
                    _tran_time = .3F;
                }
            }
        }
        else
        {
            // _tran_time rests at zero when idle, so this branch does nothing outside the
            // post-spin countdown.
            if (_tran_time > -0)
            {
                if (_tran_time >= Time.deltaTime)
                {
                    _tran_time -= Time.deltaTime;
                }
                else
                {
                    // Setting it to exactly zero ends the countdown, so the award is shown once.
                    _tran_time = -0;


                    EventManager.Notifiy(GameEvent.Fish3D_Lottery, null);
                    var vo = new List<AwardInfo>();
                    vo.Add(mAwardInfo);
                    UI_GetAward.ShowData(null, vo);
                    mBoxCollider.enabled = false;
                }
            }
        }

    }



    /// <summary>
    /// A successful award reply takes the prize from vo_cur_gift at the returned index and spins
    /// toward that view. The ticket reply, requested from OnNodeLoad, initialises and reveals the
    /// layer when it arrives while the layer is hidden.
    /// </summary>
    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_C_DAY_LOTTERY_AWARD:
                var ret = pack.ToObj<SC_GR_DayLotteryAward>();
                if (ret.RetCode == 0)
                {

                    // RefershBtn enables the Lottery button only when the displayed tier's ID
                    // equals CurGiftID, so this index addresses the same item list the spin walks.
                    int index = (int)ret.Index;
                    mAwardInfo = new AwardInfo()
                    {
                        count = vo_cur_gift.ItemNum[index],
                        vo_item = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, (uint)vo_cur_gift.Item[index])
                    };
                    StartTurn(index);
                }
                break;
            case NetCmdType.SUB_C_DAY_LOTTERY_TICKET:
                if (!mObj.activeSelf)
                {
                    InitData();
                    mObj.SetActive(true);
                }
                break;
        }
    }

    void OnEventHandle(GameEvent event_type, object obj)
    {
        switch (event_type)
        {
            // Update raises this event once the award is shown, so the counters and buttons update
            // after each draw.
            case GameEvent.Fish3D_Lottery:

                RefershLottery();

                break;
        }
    }

    /// <summary>
    /// Handlers are registered before the ticket request is sent so its reply is caught. The layer
    /// stays hidden until that reply arrives.
    /// </summary>
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        UI.ExitOtherUIByType(this);

        NetEventManager.RegisterEvent(NetCmdType.SUB_C_DAY_LOTTERY_AWARD, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_C_DAY_LOTTERY_TICKET, OnNetHandle);

        EventManager.RegisterEvent(GameEvent.Fish3D_Lottery, OnEventHandle);
        mObj.SetActive(false);
        SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_C_DAY_LOTTERY_TICKET, new CS_GR_DayLotteryTicket());
    }



    /// <summary>
    /// Hides the HP tip of the battle layer while this layer is entered, if that layer exists.
    /// </summary>
    public override void OnEnter()
    {
        var ui = UI.GetUI<UI_3D_Battle>();
        if (ui != null)
        {
            ui.SetShowHPTip(false, null);
        }
    }

    /// <summary>
    /// Removes the handlers registered in OnNodeLoad.
    /// </summary>
    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_C_DAY_LOTTERY_AWARD, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_C_DAY_LOTTERY_TICKET, OnNetHandle);
        EventManager.UnRegisterEvent(GameEvent.Fish3D_Lottery, OnEventHandle);
    }

    /// <summary>
    /// Asks for confirmation when a higher tier exists and Lotterty exceeds the current tier's
    /// Consume. Tip_152 gets the surplus: 350 against 300 shows 50. At the top tier or with no
    /// surplus, it sends at once. Either path shows a loading indicator with a 5 s argument.
    /// </summary>
    void Lottery()
    {
        if (vo_next_gift != null && RoleInfoModel.Lotterty > vo_cur_gift.Consume)
        {
            Tools.MessageBox(string.Format(StringTable.GetString("Tip_152"), RoleInfoModel.Lotterty - vo_cur_gift.Consume), () =>
            {
                Tools.ShowLoad("抽奖中...", 5f);
                SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_C_DAY_LOTTERY_AWARD, new CS_GR_DayLotteryAward());
            }, null);
        }
        else
        {//领取奖励
            Tools.ShowLoad("抽奖中...", 5f);
            SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_C_DAY_LOTTERY_AWARD, new CS_GR_DayLotteryAward());
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        // Dispatches by clicked object name; menu_1 to menu_6 map to tier indices 0 to 5.
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_rule":
                UI.EnterUI<UI_Redbattle_rule>(GameEnum.Fish_3D);
                break;
            case "btn_rank":
                SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_REDWAR_RANK, new CMD_GR_RedwarRankListReq());
                break;
            case "btn_next":
                // CurGiftID minus one is the list index of the reached tier.
                SetMenu(CurGiftID - 1);
                break;
            case "btn_lottery":
                Lottery();
                break;
            case "menu_1":
                SetMenu(0);
                break;
            case "menu_2":
                SetMenu(1);
                break;
            case "menu_3":
                SetMenu(2);
                break;
            case "menu_4":
                SetMenu(3);
                break;
            case "menu_5":
                SetMenu(4);
                break;
            case "menu_6":
                SetMenu(5);
                break;
            // The visible on button turns the tip off. The off button turns it on only when
            // MemberOrder is above zero; otherwise Tip_154 is shown and nothing is saved.
            case "btn_tip_on":
                SetTipOP(false, true);
                break;
            case "btn_tip_off":
                // 体验用户
                if (RoleManager.Self != null && RoleManager.Self.MemberOrder > 0)
                {
                    SetTipOP(true, true);
                }
                else
                {
                    Tools.MessageHint(StringTable.GetString("Tip_154"));
                }


                break;
        }
    }

    /// <summary>
    /// Binds named child nodes to fields. The reward template is hidden and mBoxCollider starts
    /// disabled.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "menu_1_select":
                mMenuSelect[0] = tf.gameObject;
                break;
            case "menu_2_select":
                mMenuSelect[1] = tf.gameObject;
                break;
            case "menu_3_select":
                mMenuSelect[2] = tf.gameObject;
                break;
            case "menu_4_select":
                mMenuSelect[3] = tf.gameObject;
                break;
            case "menu_5_select":
                mMenuSelect[4] = tf.gameObject;
                break;
            case "menu_6_select":
                mMenuSelect[5] = tf.gameObject;
                break;
            case "menu_1":
                mMenuNormal[0] = tf.gameObject;
                break;
            case "menu_2":
                mMenuNormal[1] = tf.gameObject;
                break;
            case "menu_3":
                mMenuNormal[2] = tf.gameObject;
                break;
            case "menu_4":
                mMenuNormal[3] = tf.gameObject;
                break;
            case "menu_5":
                mMenuNormal[4] = tf.gameObject;
                break;
            case "menu_6":
                mMenuNormal[5] = tf.gameObject;
                break;
            case "grid_awards":
                mGridAward = tf.GetComponent<UIGrid>();
                break;
            case "item_ticket":
                item_red = BindItem<Item_RedBattle>(tf);
                item_red.mObj.SetActive(false);
                break;
            case "lb_day_ticket":
                mLbDayTicket = tf.GetComponent<UILabel>();
                break;
            case "lb_lottery":
                mLbLottery = tf.GetComponent<UILabel>();
                break;
            case "pro_lottery":
                mBarLottery = tf.GetComponent<UIProgressBar>();
                break;
            case "lb_lottery_tip":
                mLbLotteryTip = tf.GetComponent<UILabel>();
                break;
            case "btn_next":
                mBtnNext = tf.gameObject;
                break;
            case "btn_lottery":
                mBtnLottery = tf.gameObject;
                mBoxLottery = tf.GetComponent<BoxCollider>();
                break;
            case "__box_collider":
                mBoxCollider = tf.GetComponent<BoxCollider>();
                mBoxCollider.enabled = false;
                break;
            case "btn_tip_on":
                mBtnTipOn = tf.gameObject;
                break;
            case "btn_tip_off":
                mBtnTipOff = tf.gameObject;
                break;
        }
    }

    /// <summary>
    /// One reward slot: an icon on its root sprite, a count label and a highlight that SetIndex
    /// toggles during the spin.
    /// </summary>
    public class Item_RedBattle : UIItem
    {
        public UISprite mSprIcon;
        public UILabel mLbTicket;
        public GameObject mObjSelect;
        /// <summary>
        /// Looks up the item config by ID and lets BagManager fill the icon and count. It also
        /// clears any highlight left from a previous spin.
        /// </summary>
        public void InitData(int item_id, int count)
        {
            var vo = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, (uint)item_id);
            BagManager.SetItemInfo(mSprIcon, mLbTicket, vo, count);
            mSprIcon.MakePixelPerfect();
            SetSelect(false);
        }
        public void SetSelect(bool is_select)
        {
            mObjSelect.SetActive(is_select);
        }


        public override void OnButtonClick(GameObject obj)
        {
        }
        public override void OnNodeAsset(string name, Transform tf)
        {
            // The root transform supplies the icon sprite; children are matched by name.
            if (mTf == tf)
            {
                mSprIcon = tf.GetComponent<UISprite>();
            }
            else
            {
                switch (name)
                {
                    case "item_lb_val":
                        mLbTicket = tf.GetComponent<UILabel>();
                        break;
                    case "item_spr_select":
                        mObjSelect = tf.gameObject;
                        break;
                }
            }
        }
    }
}
