/*
 * Drives a treasure-draw panel that has four rooms, each with a gold-priced and a ticket-priced
 * variant in FishConfig.Instance.mHeroWars. A HeroWarVo ID carries both facts: ID / 10 is the
 * 1-based room and ID % 10 == 1 marks the gold variant. InitData selects a room, and SetMenu and
 * SetType then switch between a summary view (ShowAwardTip) and a per-variant prize grid
 * (ShowAwardInfo). StartLottery sends the draw request, and a successful reply starts StartTurn,
 * which builds a timed highlight schedule. Update plays that schedule, then opens the award popup.
 * The user info event refreshes the lock icons and the balances.
 */
using System.Text;
using System;
using System.Collections.Generic;

using LPC;


public class UI_herotreasure : UILayer
{
    /// <summary>
    /// Lock overlays indexed by room minus one, so slot 0 is room 1; nodes are assigned in
    /// OnNodeAsset by name.
    /// </summary>
    public UnityEngine.GameObject[] mObjLock = new UnityEngine.GameObject[4];
    /// <summary>
    /// Highlighted and plain menu tabs, indexed like mObjLock; SetMenu keeps exactly one of each
    /// pair active.
    /// </summary>
    public UnityEngine.GameObject[] mMenuSelect = new UnityEngine.GameObject[4];
    public UnityEngine.GameObject[] mMenuNormal = new UnityEngine.GameObject[4];

    public UILabel mLbGold;
    public UILabel mLbTicket;

    public UnityEngine.GameObject mObjAwardTick;
    public UIGrid mGridAward3;
    public Item_Award item_ticket_award;
    public Item_Award item_gold_award;
    public Item_Award item_hero_award1;
    public Item_Award item_hero_award2;


    public UIGrid mGridAward;
    public Item_Award item_award;
    /// <summary>
    /// Pool of prize cells under mGridAward, grown on demand and reused across rooms; cells beyond
    /// the current variant's item count stay hidden.
    /// </summary>
    public List<Item_Award> mItemList = new List<Item_Award>();

    public UnityEngine.GameObject mObjSelectTip;

    public UnityEngine.GameObject mBtnSelectTicket;
    public UnityEngine.GameObject mBtnSelectGold;

    public UnityEngine.GameObject mBtnTicket;
    public UILabel mLbCostTicket;

    public UnityEngine.GameObject mBtnGold;
    public UILabel mLbCostGold;

    public UnityEngine.BoxCollider mBoxCollider;

    public UnityEngine.GameObject mBtnBack;

    public UILabel mLbTip;

    /// <summary>
    /// 1-based room currently shown; set only by SetMenu once the room passes its affordability
    /// check.
    /// </summary>
    public int mCurIndex;
    /// <summary>
    /// Variant last shown by ShowAwardInfo; StartLottery and the award popup in Update read it, so
    /// it is null until SetType(1) or SetType(2) has run.
    /// </summary>
    public HeroWarVo vo_herowar;
    /// <summary>
    /// Slot in vo_herowar.Item won by the last draw, as returned by the server; Update uses it to
    /// build the award popup.
    /// </summary>
    public int mAwardIndex;

    /// <summary>
    /// Opens on the highest room the player can afford in either currency, falling back to room 1.
    /// </summary>
    public void InitData()
    {
        RefershLockInfo();

        int index = 1;
        // Example: enough gold for ID 31 but not for 41, and too few tickets for 42, gives index
        // 3.
        foreach (HeroWarVo vo in FishConfig.Instance.mHeroWars.Values)
        {
            if (vo.ID % 10 == 1)
            {
                if (UserManager.UserGold >= vo.Consume)
                {
                    if (index < (vo.ID / 10))
                    {
                        index = vo.ID / 10;
                    }
                }
            }
            else
            {
                if (UserManager.UserTicket >= vo.Consume)
                {
                    if (index < (vo.ID / 10))
                    {
                        index = vo.ID / 10;
                    }
                }
            }
        }

        SetMenu(index);
    }

    /// <summary>
    /// Room 1 is always unlocked; every other room starts locked and is unlocked when either of its
    /// variants is affordable.
    /// </summary>
    void RefershLockInfo()
    {
        mObjLock[0].SetActive(false);
        for (int i = 1; i < mObjLock.Length; i++)
        {
            mObjLock[i].SetActive(true);
        }

        foreach (HeroWarVo vo in FishConfig.Instance.mHeroWars.Values)
        {
            if (vo.ID % 10 == 1)
            {
                if (UserManager.UserGold >= vo.Consume)
                {
                    // ID / 10 - 1 maps room 1..4 to slots 0..3; an ID whose room is outside 1..4
                    // would index past the array.
                    mObjLock[vo.ID / 10 - 1].SetActive(false);
                }
            }
            else
            {
                if (UserManager.UserTicket >= vo.Consume)
                {
                    mObjLock[vo.ID / 10 - 1].SetActive(false);
                }
            }
        }

        mLbGold.text = UserManager.UserGold.ToString();
        mLbTicket.text = UserManager.UserTicket.ToString();
    }

    /// <summary>
    /// Rejects a locked room before touching state, so a failed selection leaves the previous room,
    /// tabs and view as they were.
    /// </summary>
    void SetMenu(int index)
    {
        // Room 1 skips the check, matching RefershLockInfo, which never locks it.
        if (index > 1)
        {
            string msg = null;
            // Any affordable variant clears the message and stops the scan. Otherwise the message
            // comes from the first unaffordable variant met, because later ones only write when
            // msg is still empty.
            foreach (HeroWarVo vo in FishConfig.Instance.mHeroWars.Values)
            {
                if ((vo.ID / 10) == index)
                {
                    if (vo.ID % 10 == 1)
                    {
                        if (UserManager.UserGold < vo.Consume)
                        {
                            if (string.IsNullOrEmpty(msg))
                            {
                                // Consume is shown in units of 10,000 with integer division, so
                                // 250000 reads as 25.
                                msg = string.Format("抢夺该宝藏需要携带至少{0}万金币", vo.Consume / 10000);
                            }
                        }
                        else
                        {
                            msg = null;
                            break;
                        }
                    }
                    else
                    {
                        if (UserManager.UserTicket < vo.Consume)
                        {
                            if (string.IsNullOrEmpty(msg))
                            {
                                msg = string.Format("抢夺该宝藏需要携带至少{0}红包券", vo.Consume);
                            }
                        }
                        else
                        {
                            msg = null;
                            break;
                        }
                    }
                }
            }

            if(!string.IsNullOrEmpty(msg))
            {
                Tools.MessageHint(msg);
                return;
            }
        }
        // Set only after the check passes, because SetType and ShowAwardTip read mCurIndex to
        // choose the room.
        mCurIndex = index;

        for (int i = 0; i < mMenuSelect.Length; i++)
        {
            mMenuSelect[i].SetActive(index == (i + 1));
            mMenuNormal[i].SetActive(index != (i + 1));
        }

        // Every room change resets to the summary view, which also hides the prize grid and the
        // back button.
        SetType(0);
    }

    /// <summary>
    /// Type 1 shows the ticket variant (ID = room * 10 + 2) and type 2 the gold variant (room * 10
    /// + 1). Any other value returns to the summary, which offers both currency choices and the
    /// range tips.
    /// </summary>
    void SetType(int type)
    {
        switch (type)
        {
            case 1:
                mBtnSelectTicket.SetActive(false);
                mBtnSelectGold.SetActive(false);

                mBtnTicket.SetActive(true);
                mBtnGold.SetActive(false);

                mObjAwardTick.SetActive(false);

                mLbTip.alpha = 0;

                mGridAward.gameObject.SetActive(true);
                // Example: room 3 in ticket mode loads config ID 32.
                ShowAwardInfo(mCurIndex * 10 + 2);

                mBtnBack.SetActive(true);
                break;
            case 2:
                mBtnSelectTicket.SetActive(false);
                mBtnSelectGold.SetActive(false);

                mBtnTicket.SetActive(false);
                mBtnGold.SetActive(true);

                mObjAwardTick.SetActive(false);

                mLbTip.alpha = 0;

                mGridAward.gameObject.SetActive(true);
                ShowAwardInfo(mCurIndex * 10 + 1);

                mBtnBack.SetActive(true);
                break;
            default:
                mBtnSelectTicket.SetActive(true);
                mBtnSelectGold.SetActive(true);

                mBtnTicket.SetActive(false);
                mBtnGold.SetActive(false);

                mObjAwardTick.SetActive(true);

                mLbTip.alpha = 1;

                mGridAward.gameObject.SetActive(false);

                ShowAwardTip(mCurIndex);

                mBtnBack.SetActive(false);
                break;
        }

        // Hides the draw highlight in every mode, so a leftover highlight from an earlier draw
        // disappears when the view changes.
        mObjSelectTip.SetActive(false);
    }

    /// <summary>
    /// Summarises a room's prizes across both of its variants. It shows gold and ticket totals as
    /// min-max ranges and up to two hero items with their own count ranges.
    /// </summary>
    void ShowAwardTip(int room_id)
    {
        int minCount1 = int.MaxValue;
        int maxCount1 = 0;

        int minCount2 = int.MaxValue;
        int maxCount2 = 0;

        int minCount3 = int.MaxValue;
        int maxCount3 = 0;

        int minCount4 = int.MaxValue;
        int maxCount4 = 0;

        ItemsVo vo_item;
        string heroIcon1 = string.Empty;
        string heroIcon2 = string.Empty;
        int count;
        foreach (HeroWarVo vo in FishConfig.Instance.mHeroWars.Values)
        {
            if (vo.ID / 10 == room_id)
            {
                for (int i = 0; i < vo.Item.Length; i++)
                {
                    // Type 1 counts as gold and type 9 as tickets; both amounts are Value0 times
                    // the configured quantity. Type 10 is a hero item counted by quantity alone.
                    // Other types are ignored.
                    vo_item = FishConfig.Instance.Itemconf.TryGet<uint, ItemsVo>((uint)vo.Item[i]);
                    if (vo_item.ItemType == 1)
                    {
                        count = vo_item.Value0 * vo.ItemNum[i];
                        if (minCount1 > count)
                        {
                            minCount1 = count;
                        }

                        if (maxCount1 < count)
                        {
                            maxCount1 = count;
                        }
                    }
                    else if (vo_item.ItemType == 9)
                    {
                        count = vo_item.Value0 * vo.ItemNum[i];
                        if (minCount2 > count)
                        {
                            minCount2 = count;
                        }

                        if (maxCount2 < count)
                        {
                            maxCount2 = count;
                        }
                    }
                    else if (vo_item.ItemType == 10)
                    {
                        count = vo.ItemNum[i];
                        // The first distinct hero icon fills slot 1 and the second fills slot 2. A
                        // third distinct icon matches neither test and is dropped from the
                        // summary.
                        if (string.IsNullOrEmpty(heroIcon1) || heroIcon1 == vo_item.ItemIcon)
                        {
                            heroIcon1 = vo_item.ItemIcon;
                            if (minCount3 > count)
                            {
                                minCount3 = count;
                            }

                            if (maxCount3 < count)
                            {
                                maxCount3 = count;
                            }
                        }
                        else if (string.IsNullOrEmpty(heroIcon2) || heroIcon2 == vo_item.ItemIcon)
                        {
                            heroIcon2 = vo_item.ItemIcon;
                            if (minCount4 > count)
                            {
                                minCount4 = count;
                            }

                            if (maxCount4 < count)
                            {
                                maxCount4 = count;
                            }
                        }
                    }
                }
            }
        }


        // A category with no entries still has min = int.MaxValue and max = 0; clamping turns that
        // into 0, so the label reads "0-0" instead of a huge number.
        if (minCount1 > maxCount1)
        {
            minCount1 = maxCount1;
        }
        if (minCount2 > maxCount2)
        {
            minCount2 = maxCount2;
        }
        if (minCount3 > maxCount3)
        {
            minCount3 = maxCount3;
        }
        if (minCount4 > maxCount4)
        {
            minCount4 = maxCount4;
        }

        StringBuilder str = new StringBuilder();
        // Amounts of 100000 or more are shown in units of 10,000 (integer division): 1,230,000
        // becomes 123 with the unit suffix, while 99,999 is printed in full.
        if (minCount1 >= 100000)
        {
            str.Append(string.Format("{0}万-", minCount1 / 10000));
        }
        else
        {
            str.Append(string.Format("{0}-", minCount1));
        }
        if (maxCount1 >= 100000)
        {
            str.Append(string.Format("{0}万", maxCount1 / 10000));
        }
        else
        {
            str.Append(string.Format("{0}", maxCount1));
        }
        item_gold_award.SetAward(str.ToString());

        str = new StringBuilder();
        if (minCount2 >= 100000)
        {
            str.Append(string.Format("{0}万-", minCount2 / 10000));
        }
        else
        {
            str.Append(string.Format("{0}-", minCount2));
        }
        if (maxCount2 >= 100000)
        {
            str.Append(string.Format("{0}万", maxCount2 / 10000));
        }
        else
        {
            str.Append(string.Format("{0}", maxCount2));
        }
        item_ticket_award.SetAward(str.ToString());

        str = new StringBuilder();
        // Hero counts that never vary show as a single "x" value, e.g. "x5"; otherwise they show
        // as a range like the currencies.
        if (minCount3 == maxCount3)
        {
            if (minCount3 >= 100000)
            {
                str.Append(string.Format("x{0}万", minCount3 / 10000));
            }
            else
            {
                str.Append(string.Format("x{0}", minCount3));
            }
        }
        else
        {
            if (minCount3 >= 100000)
            {
                str.Append(string.Format("{0}万-", minCount3 / 10000));
            }
            else
            {
                str.Append(string.Format("{0}-", minCount3));
            }
            if (maxCount3 >= 100000)
            {
                str.Append(string.Format("{0}万", maxCount3 / 10000));
            }
            else
            {
                str.Append(string.Format("{0}", maxCount3));
            }
        }
        item_hero_award1.SetIcon(heroIcon1);
        item_hero_award1.SetAward(str.ToString());

        // Without a second hero the grid widens its cells from 200 to 240, so the remaining three
        // tips spread over the row before Reposition lays them out.
        if (string.IsNullOrEmpty(heroIcon2))
        {
            item_hero_award2.mObj.SetActive(false);
            mGridAward3.cellWidth = 240;
        }
        else
        {
            item_hero_award2.mObj.SetActive(true);
            mGridAward3.cellWidth = 200;

            str = new StringBuilder();
            if (minCount4 == maxCount4)
            {
                if (minCount4 >= 100000)
                {
                    str.Append(string.Format("x{0}万", minCount4 / 10000));
                }
                else
                {
                    str.Append(string.Format("x{0}", minCount4));
                }
            }
            else
            {
                if (minCount4 >= 100000)
                {
                    str.Append(string.Format("{0}万-", minCount4 / 10000));
                }
                else
                {
                    str.Append(string.Format("{0}-", minCount4));
                }
                if (maxCount4 >= 100000)
                {
                    str.Append(string.Format("{0}万", maxCount4 / 10000));
                }
                else
                {
                    str.Append(string.Format("{0}", maxCount4));
                }
            }
            item_hero_award2.SetIcon(heroIcon2);
            item_hero_award2.SetAward(str.ToString());
        }

        mGridAward3.Reposition();
    }

    /// <summary>
    /// Fills the prize grid for one variant ID, sets the matching cost label and plays a staggered
    /// pop-in animation. Input is blocked with the box collider while it runs.
    /// </summary>
    void ShowAwardInfo(int id)
    {
        vo_herowar = FishConfig.Instance.mHeroWars.TryGet(id);
        // Hides every pooled cell first, so a variant with fewer items than the last one leaves no
        // stale cells visible.
        foreach (Item_Award item in mItemList)
        {
            item.mObj.SetActive(false);
        }

        Item_Award award;
        for (int i = 0; i < vo_herowar.Item.Length; i++)
        {
            if (mItemList.Count > i)
            {
                award = mItemList[i];
                award.mObj.SetActive(true);
            }
            else
            {
                // Grows the pool from the hidden item_award template only when the variant has
                // more items than were ever created.
                award = AddItem<Item_Award>(item_award, mGridAward.transform);
                mItemList.Add(award);
            }

            award.SetItem((uint)vo_herowar.Item[i], vo_herowar.ItemNum[i]);
        }

        // Only the label for this variant's currency is updated; the other button is hidden by
        // SetType, so its stale text is not seen.
        if (id % 10 == 1)
        {
            if (vo_herowar.Consume >= 100000)
            {
                mLbCostGold.text = string.Format("x{0}万", vo_herowar.Consume / 10000);
            }
            else
            {
                mLbCostGold.text = string.Format("x{0}", vo_herowar.Consume);
            }
        }
        else
        {
            if (vo_herowar.Consume >= 100000)
            {
                mLbCostTicket.text = string.Format("x{0}万", vo_herowar.Consume / 10000);
            }
            else
            {
                mLbCostTicket.text = string.Format("x{0}", vo_herowar.Consume);
            }
        }

        mGridAward.Reposition();

        // The collider is enabled before the tweens start so clicks are caught during the
        // animation.
        mBoxCollider.enabled = true;

        float duration = 0;
        for (int i = 0; i < mItemList.Count; i++)
        {
            Item_Award item = mItemList[i];
            if (item.mObj.activeSelf)
            {
                // Each visible cell starts at zero scale, and each later one waits 0.1 s more.
                // With 6 items the delays are 0, 0.1 … 0.5 and duration ends at 0.6.
                item.mTf.localScale = UnityEngine.Vector3.zero;
                TweenScale ts = TweenScale.Begin(item.mObj, 0.3f, UnityEngine.Vector3.one);
                ts.delay = duration;
                ts.animationCurve = UI.ShowAnimCurve;
                duration += 0.1f;
            }
        }

        // Releases input after the summed delays, not after the last tween's 0.3 s length.
        TimeManager.DelayExec(this, duration, () =>
        {
            mBoxCollider.enabled = false;
        });
    }

    int mPreIndex;
    /// <summary>
    /// Moves the highlight onto a cell by pool index, wrapping with a modulo over the pool count,
    /// and plays the move sound for each hop.
    /// </summary>
    void SetIndex(int index)
    {
        mPreIndex = index % mItemList.Count;
        if (!mObjSelectTip.activeSelf)
        {
            mObjSelectTip.SetActive(true);
        }

        mObjSelectTip.transform.position = mItemList[mPreIndex].mTf.position;

        AudioManager.PlayAudio(GameEnum.All, FishConfig.Instance.AudioConf.HeroWarMove);
    }

    float _tran_time;
    /// <summary>
    /// Draw schedule as (time from start, cell index) pairs in ascending time; Update removes
    /// entries from the front as their times pass.
    /// </summary>
    List<KeyValuePair<float, int>> mTranList = new List<KeyValuePair<float, int>>();
    /// <summary>
    /// Builds the spin schedule: six full laps over the variant's items and then on to the server's
    /// target. Hops speed up over the first steps, hold steady, then slow over the last ten.
    /// </summary>
    void StartTurn(int target)
    {
        mAwardIndex = target;
        SetIndex(0);
        _tran_time = 0;

        mTranList.Clear();
        // Example: 6 items, target 2 gives total_index 38, so hops 1..37 are timed in the loop and
        // the final entry lands on 38 % 6 = 2.
        int template_index = vo_herowar.Item.Length;
        float duration = 0;
        float unit_time = 0.2f;
        int total_index = template_index * 6 + target;
        int unit_index1 = 8;
        int unit_index2 = total_index - 10;
        for (int i = 1; i < total_index; i++)
        {
            // Duration grows before unit_time changes, so the first hop comes at 0.2 s. Seven
            // decrements of 0.02 leave the steady step at 0.06 s, and the slowdown adds 0.037 per
            // step once i exceeds total_index - 10.
            duration += unit_time;
            if (i < unit_index1)
            {
                unit_time -= 0.02f;
            }
            else if (i > unit_index2)
            {
                unit_time += 0.037f;
            }
            mTranList.Add(new KeyValuePair<float, int>(duration, i % template_index));
        }
        // The final landing waits an extra 0.5 s after the last timed hop; total_index %
        // template_index equals target whenever target is below the item count.
        mTranList.Add(new KeyValuePair<float, int>(duration + 0.5f, total_index % template_index));

        // Blocks input for the whole spin; Update re-enables clicks only after the award popup is
        // shown.
        mBoxCollider.enabled = true;
    }

    /// <summary>
    /// _tran_time has two roles: elapsed spin time while mTranList has entries, then a 0.3 s
    /// countdown before the award popup. At 0 with an empty list it does nothing.
    /// </summary>
    void Update()
    {
        if(mTranList.Count > 0)
        {
            _tran_time += UnityEngine.Time.deltaTime;
            if (_tran_time >= mTranList[0].Key)
            {
                int index;
                // Consumes every entry already due in one frame, so a slow frame skips hops
                // instead of lagging. Only the last consumed index is shown.
                do
                {
                    KeyValuePair<float, int> tran = mTranList[0];
                    index = tran.Value;
                    mTranList.RemoveAt(0);

                    if (mTranList.Count <= 0)
                        break;
                }
                while (_tran_time >= mTranList[0].Key);

                SetIndex(index);
                if (mTranList.Count == 0)
                {
                    // The schedule is exhausted; the same variable now counts down the pause on
                    // the winning cell.
                    _tran_time = 0.3f;
                }
            }
        }
        else if(_tran_time > 0)
        {
            if (_tran_time >= UnityEngine.Time.deltaTime)
                _tran_time -= UnityEngine.Time.deltaTime;
            else
            {
                _tran_time = 0;                
                // Notifies the user info change before the popup; this panel's own handler
                // refreshes the lock icons and the balance labels from it.
                EventManager.Notifiy(GameEvent.Hall_UserInfoChange, null);
                List<AwardInfo> awards = new List<AwardInfo>();
                awards.Add(
                    new AwardInfo
                    {
                        vo_item = FishConfig.Instance.Itemconf.TryGet<uint, ItemsVo>((uint)vo_herowar.Item[mAwardIndex]),
                        count = vo_herowar.ItemNum[mAwardIndex],
                    });
                UI_GetAward.ShowData(null, awards);
                mBoxCollider.enabled = false;
            }
        }
    }


    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_HERO_WAR:
                CMD_GP_HeroWarRet ret = pack.ToObj<CMD_GP_HeroWarRet>();
                // Only a zero result code starts the spin; any other code is ignored here and
                // shows no feedback from this method.
                if (ret.ResultCode == 0)
                {
                    StartTurn(ret.Index);
                }
                break;
        }
    }

    void OnEventHandle(GameEvent event_type, object obj)
    {
        switch (event_type)
        {
            case GameEvent.Hall_UserInfoChange:
                RefershLockInfo();
                break;
        }
    }

    /// <summary>
    /// Scales the layout by 1.5 when not using the 720 UI, then subscribes to draw replies and user
    /// info changes.
    /// </summary>
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = UnityEngine.Vector3.one * 1.5f;
        }

        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_HERO_WAR, OnNetHandle);
        EventManager.RegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
    }

    public override void OnEnter()
    {

    }

    /// <summary>
    /// Unsubscribes both handlers registered in OnNodeLoad so a closed panel stops receiving draw
    /// replies and refreshes.
    /// </summary>
    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_HERO_WAR, OnNetHandle);
        EventManager.UnRegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
    }

    /// <summary>
    /// Re-checks the selected variant's price before sending, since the balance may have changed
    /// since the room was unlocked. This failure uses a message box, whereas SetMenu uses a hint.
    /// </summary>
    void StartLottery()
    {
        if (vo_herowar.ID % 10 == 1)
        {
            if (UserManager.UserGold < vo_herowar.Consume)
            {
                Tools.MessageBox(string.Format("抢夺该宝藏需要携带至少{0}万金币", vo_herowar.Consume / 10000));
                return;
            }
        }
        else
        {
            if (UserManager.UserTicket < vo_herowar.Consume)
            {
                Tools.MessageBox(string.Format("抢夺该宝藏需要携带至少{0}红包券", vo_herowar.Consume));
                return;
            }
        }

        Tools.ShowLoad("请求中...", 10);
        // The request names the chosen variant by its config ID; the reply reaches OnNetHandle
        // through the SUB_GP_HERO_WAR registration.
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_HERO_WAR, new CMD_GP_HeroWar
        {
            UserID = UserManager.UserID,
            ConfID = (uint)vo_herowar.ID,
            MachineID = GameUtils.GetMachineID(),
            LogonCode = UserManager.LogonCode
        });        
    }

    public override void OnButtonClick(UnityEngine.GameObject obj)
    {
        // Each room tab answers to both its highlighted and its plain node name, so clicking an
        // already selected tab re-runs SetMenu and resets to the summary.
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "menu_bw_select":
            case "menu_bw":
                SetMenu(1);
                break;
            case "menu_hd_select":
            case "menu_hd":
                SetMenu(2);
                break;
            case "menu_bg_select":
            case "menu_bg":
                SetMenu(3);
                break;
            case "menu_lg_select":
            case "menu_lg":
                SetMenu(4);
                break;
            // The first pair of buttons only chooses the currency and opens that variant's prize
            // grid; the draw itself is sent by the second pair through StartLottery.
            case "btn_redbag":
                SetType(1);
                break;
            case "btn_gold":
                SetType(2);
                break;

            case "btn_redbagdb":
                StartLottery();
                break;
            case "btn_golddb":
                StartLottery();
                break;
            case "btn_back":
                SetType(0);
                break;
        }
    }

    /// <summary>
    /// Binds scene nodes to fields by node name as the panel's assets load; the four-element arrays
    /// are filled by fixed room slots.
    /// </summary>
    public override void OnNodeAsset(string name, UnityEngine.Transform tf)
    {
        switch (name)
        {
            case "lb_gold":
                mLbGold = tf.GetComponent<UILabel>();
                break;
            case "lb_ticket":
                mLbTicket = tf.GetComponent<UILabel>();
                break;

            case "spr_bw_lock":
                mObjLock[0] = tf.gameObject;
                break;
            case "spr_hd_lock":
                mObjLock[1] = tf.gameObject;
                break;
            case "spr_bg_lock":
                mObjLock[2] = tf.gameObject;
                break;
            case "spr_lg_lock":
                mObjLock[3] = tf.gameObject;
                break;
            case "menu_bw_select":
                mMenuSelect[0] = tf.gameObject;
                break;
            case "menu_hd_select":
                mMenuSelect[1] = tf.gameObject;
                break;
            case "menu_bg_select":
                mMenuSelect[2] = tf.gameObject;
                break;
            case "menu_lg_select":
                mMenuSelect[3] = tf.gameObject;
                break;

            case "menu_bw":
                mMenuNormal[0] = tf.gameObject;
                break;
            case "menu_hd":
                mMenuNormal[1] = tf.gameObject;
                break;
            case "menu_bg":
                mMenuNormal[2] = tf.gameObject;
                break;
            case "menu_lg":
                mMenuNormal[3] = tf.gameObject;
                break;
            case "lb_tip":
                mLbTip = tf.GetComponent<UILabel>();
                break;

            case "grid_award_3":
                mObjAwardTick = tf.gameObject;
                mGridAward3 = tf.GetComponent<UIGrid>();
                break;
            case "award_ticket":
                item_ticket_award = this.BindItem<Item_Award>(tf);
                break;
            case "award_gold":
                item_gold_award = this.BindItem<Item_Award>(tf);
                break;
            case "award_hero1":
                item_hero_award1 = this.BindItem<Item_Award>(tf);
                break;
            case "award_hero2":
                item_hero_award2 = this.BindItem<Item_Award>(tf);
                break;

            case "grid_award_6":
                mGridAward = tf.GetComponent<UIGrid>();
                break;
            case "item_award":
                item_award = this.BindItem<Item_Award>(tf);
                // The template cell is kept hidden; visible cells are clones made in
                // ShowAwardInfo.
                item_award.mObj.SetActive(false);
                break;
            case "obj_award_select":
                mObjSelectTip = tf.gameObject;
                break;
            case "btn_redbag":
                mBtnSelectTicket = tf.gameObject;
                break;
            case "btn_gold":
                mBtnSelectGold = tf.gameObject;
                break;
            case "btn_redbagdb":
                mBtnTicket = tf.gameObject;
                break;
            case "lb_ticket_val":
                mLbCostTicket = tf.GetComponent<UILabel>();
                break;
            case "btn_golddb":
                mBtnGold = tf.gameObject;
                break;
            case "lb_gold_val":
                mLbCostGold = tf.GetComponent<UILabel>();
                break;
            case "__box_container":
                mBoxCollider = tf.GetComponent<UnityEngine.BoxCollider>();
                // Starts disabled so the panel accepts clicks until an animation or draw enables
                // it.
                mBoxCollider.enabled = false;
                break;

            case "btn_back":
                mBtnBack = tf.gameObject;
                break;
        }
    }


    /// <summary>
    /// One prize cell holding an icon sprite, a hero sprite and a count label; it serves both the
    /// summary tips and the pooled grid cells.
    /// </summary>
    public class Item_Award : UIItem
    {
        public UISprite mSprIcon;
        public UISprite mSprHero;
        public UILabel mLbAward;

        public ItemsVo vo_item;
        public int mCount;

        /// <summary>
        /// Type 10 shows the hero sprite at 0.7 scale with the plain icon hidden by alpha. Type 9
        /// uses the red packet icon, and every other type falls back to the gold icon.
        /// </summary>
        public void SetItem(uint item_id, int count)
        {
            vo_item = FishConfig.Instance.Itemconf.TryGet<uint, ItemsVo>(item_id);
            mCount = count;

            if (vo_item.ItemType == 10)
            {
                mSprIcon.alpha = 0;
                mSprHero.alpha = 1;
                mSprHero.spriteName = vo_item.ItemIcon;
                mSprHero.MakePixelPerfect();
                mSprHero.transform.localScale = UnityEngine.Vector3.one * 0.7f;
            }
            else if (vo_item.ItemType == 9)
            {
                mSprIcon.alpha = 1;
                mSprHero.alpha = 0;
                SetIcon("redbag");
            }
            else
            {
                mSprIcon.alpha = 1;
                mSprHero.alpha = 0;
                SetIcon("item_gold");
            }

            // Gold items show their full value (quantity times Value0), matching the totals in
            // ShowAwardTip. Other types pass the raw quantity to BagManager.SetItemCount.
            if (vo_item.ItemType == 1)
            {
                mLbAward.text = BagManager.SetItemCount(vo_item, mCount * vo_item.Value0);
            }
            else
            {
                mLbAward.text = BagManager.SetItemCount(vo_item, mCount);
            }
        }

        /// <summary>
        /// Used by the summary tips for hero icons; MakePixelPerfect resizes the sprite to the new
        /// image.
        /// </summary>
        public void SetIcon(string icon)
        {
            mSprIcon.spriteName = icon;
            mSprIcon.MakePixelPerfect();
        }

        /// <summary>
        /// Writes preformatted text straight to the label, bypassing the item-based formatting of
        /// SetItem.
        /// </summary>
        public void SetAward(string str)
        {
            mLbAward.text = str;
        }

        public override void OnButtonClick(UnityEngine.GameObject obj)
        {
        }

        /// <summary>
        /// Binds the cell's icon, label and hero sprite by child node name; SetItem expects all
        /// three to be bound.
        /// </summary>
        public override void OnNodeAsset(string name, UnityEngine.Transform tf)
        {
            switch (name)
            {
                case "item_spr_icon":
                    mSprIcon = tf.GetComponent<UISprite>();
                    break;
                case "item_lb_award":
                    mLbAward = tf.GetComponent<UILabel>();
                    break;
                case "item_spr_hero":
                    mSprHero = tf.GetComponent<UISprite>();
                    break;
            }
        }
    }

}
