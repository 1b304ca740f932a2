/*
 * Shows the daily task list and an energy bar with up to five reward boxes. OnNodeLoad subscribes
 * to three server replies and one game event, hides the layer and sends a task query. The query
 * reply runs InitData, which builds and sorts the task rows, places the boxes along the bar and
 * then shows the layer. An energy claim refreshes a single row. A box click either requests the
 * box reward or opens a gift preview, and a successful box claim updates the box and the shared
 * MissionManager.mStatus bit mask. OnExit removes the same subscriptions that OnNodeLoad adds.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Mission : UILayer
{ 
    public UILabel mLbCurEnergy;
    public GameObject mEffGetAward;

    /// <summary>
    /// OnNodeAsset fills these slots from the nodes item_box_1 to item_box_5. Slot i shows award
    /// config key i + 1 and status bit 1 &lt;&lt; (i + 1), and a reward reply with ConfID n updates
    /// slot n - 1.
    /// </summary>
    public Item_Box[] mItemBoxs = new Item_Box[5];
    public UISlider mProEnergy;

    public GameObject mItemMission;
    public UIScrollView mScrollView;//滑动区域
    public Transform mEffParent;
    /// <summary>
    /// Vertical spacing in local units between the sorted task rows.
    /// </summary>
    int ItemHeight = 100;
    int mTotalEnery = 0;
    /// <summary>
    /// InitData fills this with rows in sorted order, and the energy-claim reply searches it by
    /// task ID.
    /// </summary>
    List<Item_Mission> mItemList = new List<Item_Mission>();
    void InitData()
    {
        Item_Mission item;
        // Clones the hidden row template under the scroll view once for each task in
        // MissionManager.dic_task.
        foreach (var item_info in MissionManager.dic_task.Values)
        {
            item = AddItem<Item_Mission>(mItemMission, mScrollView.transform);
            item.InitData(item_info);
            mItemList.Add(item);
        }
        int count = mItemList.Count;
        // Sorts rows by info.SortVal ascending and places them in the same pass. After the inner
        // loop, slot i holds the smallest remaining value, so it can be placed at y = -ItemHeight
        // * i at once. For SortVal 3, 1, 2, the first pass swaps to 1, 3, 2 and puts 1 at 0, the
        // second swaps to 1, 2, 3 and puts 2 at -100, and 3 ends at -200.
        for (int i = 0; i < count; i++)
        {
            for (int j = i + 1; j < count; j++)
            {
                if (mItemList[i].info.SortVal > mItemList[j].info.SortVal)
                {
                    item = mItemList[i];
                    mItemList[i] = mItemList[j];
                    mItemList[j] = item;
                }
            }
            mItemList[i].transform.localPosition = new Vector3(0, -ItemHeight * i);
        }

        for (int i = 0; i < mItemBoxs.Length; i++)
        {
            // Award keys start at 1, so box slot i reads key i + 1, and a missing key hides that
            // slot.
            var award = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mTaskAwards, i + 1);
            if (award != null)
            {
                mItemBoxs[i].gameObject.SetActive(true);
                // Addition binds tighter than shift, so this tests bit i + 1: slot 0 checks bit
                // value 2 and slot 4 checks 32, the same bits the reward reply sets from ConfID.
                mItemBoxs[i].InitData(this, award, (MissionManager.mStatus & (1 << i + 1))>0);
                // Places the box along the bar in proportion to its energy target: with a
                // foreground 600 wide, a target of 50 and a total of 200, x is 150.
                mItemBoxs[i].transform.localPosition = new Vector3(mProEnergy.foregroundWidget.width * award.Energy / MissionManager.mTotalEnery, 0);
            }
            else
            {
                mItemBoxs[i].gameObject.SetActive(false);
            }
        }

        // Runs after the boxes have their awards, so their glow state uses the current energy.
        RefershEnergy();
        Tools.HideLoad();

        // The layer was hidden in OnNodeLoad and is shown only once the rows and boxes are built.
        // The scroll view is then set with horizontal drag amount 0.5 and vertical 0.
        gameObject.SetActive(true);
        mScrollView.SetDragAmount(0.5f, 0, false);
    }
    public void RefershEnergy()
    {
        mLbCurEnergy.text = string.Format("今日能量值: {0}", MissionManager.mCurEnery);
        // The 1.0f factor forces a float division so the slider gets a fraction: 30 energy of 120
        // gives 0.25.
        mProEnergy.value = MissionManager.mCurEnery * 1.0f / MissionManager.mTotalEnery;
        foreach (var item in mItemBoxs)
        {
            // A box without an award (hidden, or before the task reply) has no state to show.
            if (item.vo_award != null)
            {
                item.SetState(item.mIsGet, MissionManager.mCurEnery >= item.vo_award.Energy);
            }
        }
    }
    /// <summary>
    /// 选择宝箱
    /// </summary>
    /// <param name="item"></param>
    public void SelectBox(Item_Box item)
    {
        // A box can be claimed only when it is not yet taken and the current energy reaches its
        // target. The box state changes later, when the reply arrives in OnNetHandle.
        if (!item.mIsGet && MissionManager.mCurEnery >= item.vo_award.Energy)//可领取
        {
            CMD_GP_TaskAward cmd = new CMD_GP_TaskAward
            {
                UserID = UserManager.UserID,
                ConfID = (uint)item.vo_award.ID,
                szMachineID = GameUtils.GetMachineID(),
                LogonCode = UserManager.LogonCode
            };
            SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_TASK_PROGRESS_AWARD, cmd);
        }
        else
        {
            // In every other case, whether already taken or not yet reached, opens the gift
            // preview for the box's Gift config entry, anchored at the box position.
            UI.EnterUI<UI_BagLevelGift>().InitData(StaticMn.TryGet(SingleTon<FishConfig>.Instance.mGift, item.vo_award.Gift), item.transform.position);
        }
    }


    #region handle
    /// <summary>
    /// Handles the three server replies that OnNodeLoad subscribes to.
    /// </summary>
    void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        switch (type)
        {
            case NetCmdType.SUB_GP_QUERY_TASK:
                // The task query reply is what builds and shows the layer; until then it stays
                // hidden behind the loading hint.
                InitData();
                break;
            case NetCmdType.SUB_GP_TASK_ENERGY_GET:
                {
                    var result = pack.ToObj<CMD_GP_TaskEnergyGetRet>();
                    // Only a zero ResultCode counts as success, and other energy-claim results are
                    // ignored here without a message.
                    if (result.ResultCode == 0)
                    {
                        foreach (var item in mItemList)
                        {
                            // Finds the row for the claimed task, plays the claim effect and
                            // refreshes that row. It passes the task's energy to the gold effect
                            // along with the claim effect position and the row's energy sprite
                            // position. The bar itself is redrawn only on Mission_ChangeEnergy.
                            if (item.info.vo_task.ID == result.TaskID)
                            {
                                GameUtils.PlayPS(mEffGetAward);
                                item.RefershState();
                                EffectManager.ShowGoldEffect(item.mSprEnergy.gameObject, mEffParent, item.info.vo_task.Energy, mEffGetAward.transform.position, item.mSprEnergy.transform.position);
                                break;
                            }
                        }
                    }
                }
                break;
            case NetCmdType.SUB_GP_TASK_PROGRESS_AWARD:
                {
                    var result = pack.ToObj<CMD_GP_TaskAwardRet>();
                    if (result.ResultCode == 0)
                    {
                        // The length check keeps ConfID from indexing past the five slots. The
                        // status bit below is set either way, so later box checks see that box as
                        // taken.
                        if (mItemBoxs.Length >= result.ConfID)
                            mItemBoxs[result.ConfID - 1].SetState(true, true);
                        MissionManager.mStatus = MissionManager.mStatus | (1 << (int)result.ConfID);
                        EventManager.Notifiy(GameEvent.Mission_StateRefersh); //任务界面刷新
                    }
                    else
                        Tools.MessageHint(result.DescribeString);
                }
                break;
        }
    }
    /// <summary>
    /// Redraws the energy label, bar and box states whenever Mission_ChangeEnergy is raised.
    /// </summary>
    void OnEventHandle(GameEvent type, object obj)
    {
        switch (type)
        {
            case GameEvent.Mission_ChangeEnergy:
                RefershEnergy();
                break;

        }
    }
    #endregion

    #region function
    public override void OnNodeLoad()
    {
        // When GameConfig.IsUI720 is false, the whole layer is drawn at 1.5 times scale.
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        //订阅网络事件
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_TASK, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_TASK_ENERGY_GET, OnNetHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GP_TASK_PROGRESS_AWARD, OnNetHandle);

        EventManager.RegisterEvent(GameEvent.Mission_ChangeEnergy, OnEventHandle);


        // Hides the layer and shows a loading hint until the task query reply reaches InitData,
        // which hides the hint and shows the layer.
        mObj.SetActive(false);
        Tools.ShowLoad("拉取中...", 5);
        var cmd = new CMD_GP_QueryTask { UserID = UserManager.UserID, szMachineID = GameUtils.GetMachineID(), LogonCode = UserManager.LogonCode };
        SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_TASK, cmd);
    }
    public override void OnEnter()
    {
       
    }

    /// <summary>
    /// Must remove exactly the handlers that OnNodeLoad added, or replies and energy events would
    /// still reach this layer after it closes.
    /// </summary>
    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_TASK, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_TASK_ENERGY_GET, OnNetHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_TASK_PROGRESS_AWARD, OnNetHandle);

        EventManager.UnRegisterEvent(GameEvent.Mission_ChangeEnergy, OnEventHandle);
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
    /// <summary>
    /// Binds child nodes by name as the layer loads. The row template and the claim effect start
    /// hidden, and the box nodes map to fixed slots 0 to 4.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_cur_energy":
                mLbCurEnergy = tf.GetComponent<UILabel>();
                break;
            case "eff_energyget":
                mEffGetAward = tf.gameObject;
                mEffGetAward.SetActive(false);
                break;
            case "item_box_1":
                mItemBoxs[0] = BindItem<Item_Box>(tf.gameObject);
                break;
            case "item_box_2":
                mItemBoxs[1] = BindItem<Item_Box>(tf.gameObject);
                break;
            case "item_box_3":
                mItemBoxs[2] = BindItem<Item_Box>(tf.gameObject);
                break;
            case "item_box_4":
                mItemBoxs[3] = BindItem<Item_Box>(tf.gameObject);
                break;
            case "item_box_5":
                mItemBoxs[4] = BindItem<Item_Box>(tf.gameObject);
                break;
            case "spr_pro":
                mProEnergy = tf.GetComponent<UISlider>();
                break;
            case "item_mission":  //任务对象
                mItemMission = tf.gameObject;
                mItemMission.SetActive(false);
                break;
            case "scrollview":
                mScrollView = tf.GetComponent<UIScrollView>();
                break;
            case "eff_panel":
                mEffParent = tf;
                break;
        }
    }


    /// <summary>
    /// One reward box. It holds its award config and whether it was taken, shows a taken marker,
    /// and glows with its animator running only while it is claimable.
    /// </summary>
    public class Item_Box : UIItem
    {
        /// <summary>
        /// 是否已领取
        /// </summary>
        public GameObject mObjGet;
        public UILabel mLbTarget;
        public UISprite mSprBox;
        public Animator mAnim;
        public GameObject mEffGlow;//是否可领取

        public UI_Mission ui;
        public TaskAwardVo vo_award;
        public bool mIsGet;
        /// <summary>
        /// Needs a non-null award, since it reads Energy and Icon. The taken flag comes from the
        /// status bit tested in InitData.
        /// </summary>
        public void InitData(UI_Mission ui, TaskAwardVo vo, bool is_get)
        {
            this.ui = ui;
            vo_award = vo;
            SetState(is_get, MissionManager.mCurEnery >= vo_award.Energy);
            mLbTarget.text = vo_award.Energy.ToString();
            mSprBox.spriteName = vo_award.Icon;
        }
        /// 是否能领取礼包
        public void SetState(bool is_get, bool is_finsih)
        {
            // Claimable means not taken and target reached, so a taken box never glows even when
            // the energy is enough.
            mIsGet = is_get;
            mObjGet.SetActive(is_get);
            if (!is_get && is_finsih)
            {
                mAnim.enabled = true;
                mEffGlow.SetActive(true);
            }
            else { mAnim.enabled = false; mEffGlow.SetActive(false); }
        }

        public override void OnButtonClick(GameObject obj)
        {
            switch (obj.name)
            {
                case "item_spr_box":
                    // Forwards the click to the owning layer, which decides between claiming and
                    // previewing.
                    ui.SelectBox(this);
                    break;
            }
        }
        public override void OnNodeAsset(string name, Transform tf)
        {
            // Fetches the Animator from the box object on the first node callback.
            if (mAnim == null)
                mAnim = GetComponent<Animator>();
            switch (name)
            {
                case "item_spr_get":
                    mObjGet = tf.gameObject;
                    break;
                case "item_lb_target":
                    mLbTarget = tf.GetComponent<UILabel>();
                    break;
                case "item_spr_box":
                    mSprBox = tf.GetComponent<UISprite>();
                    break;
                case "ef_glow":
                    mEffGlow = tf.gameObject;
                    break;
            }
        }

    }
    #endregion
}	
