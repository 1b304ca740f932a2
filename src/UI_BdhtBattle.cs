/*
 * Runs the screen for one puffer round: buy a puffer, hit it with a selected item to raise its
 * sell price, then sell it or lose it when it bursts. OnNodeAsset binds the scene nodes,
 * OnNodeLoad registers five network handlers and OnExit removes them. InitData either restores a
 * live puffer (positive score) or slides in the buy window. Server replies drive the flow through
 * NetEventHandle: a buy reply spawns the puffer with ShowHeTun, an attack reply updates
 * mCurHeTunScore and grows the model, and a sell reply removes it and flies coins to the gold
 * label. Update animates the energy bar and FixedUpdate pulses the gold value label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_BdhtBattle : UILayer {

    public GameObject mMenu;
    public UITexture mPlayerHead;
    public UISprite mSprFrame;
    public UILabel mPlayerName;
    public UISprite mSprMember;
    public UILabel mLbVip;
    public UILabel mBuyPrice;
    public UILabel mSellPrice;
    public UISprite mArrow;
    public GameObject mEnergyBar;
    public GameObject mInfoSell;
    public GameObject mBuyWindow;
    /// <summary>
    /// Filled only by OnNodeAsset, one entry per item node bound; RefrshItem walks it after every
    /// score change.
    /// </summary>
    public List<Item_Bdht_Item> mItemList = new List<Item_Bdht_Item>();
    public Item_Bdht_Message mMessage;
    /// <summary>
    /// 河豚能量最大高度
    /// </summary>
    float mEnegyMaxHigh = 354f;
    /// <summary>
    /// Set by ShowEnergy and cleared by Update after 0.5 seconds; while true, Update fills the
    /// slider a step per frame.
    /// </summary>
    bool isStartShowEnegry;
    GameObject mHetun;
    HeTunManager mHetunMgr;
    /// <summary>
    /// 售卖按钮
    /// </summary>
    GameObject mBtnSell;
    UISlider mEnergyBarSlider;
    /// <summary>
    /// Seconds elapsed in the current energy fill; Update stops the fill once it reaches 0.5.
    /// </summary>
    float mCurSliderTime;
    /// <summary>
    /// Final slider value for the current fill, the server's energy byte divided by 100 (85 gives
    /// 0.85).
    /// </summary>
    float mTargetRate;
    GameObject mEffEnergy;
    /// <summary>
    /// 当前河豚价格
    /// </summary>
    long mCurHeTunScore = 0;
    /// <summary>
    /// 当前河豚类型
    /// </summary>
    byte mHeTunType;
    /// <summary>
    /// Playback speed for the ToBig animation; reset to 1 for each new puffer and lowered by
    /// HeTunToBig as the puffer grows.
    /// </summary>
    float mToBigAnimaSpeed = 1f;
    /// <summary>
    /// 剑魔短针
    /// </summary>
    GameObject mAnimaHitCyp;
    /// <summary>
    /// 破盾锤
    /// </summary>
    GameObject mAnimaHitPdg;
    /// <summary>
    /// 水枪
    /// </summary>
    GameObject mAnimaHitSb;
    /// <summary>
    /// 冷冻单针
    /// </summary>
    GameObject mAnimaHitJmdz;

    /// <summary>
    /// The spawn scale captured in ShowHeTun; HeTunToBig scales from it and caps at twice it.
    /// </summary>
    Vector3 OrginalHeTunScale;
    public UILabel mLbGetScore;
    public GameObject mGetScore;
    public GameObject mRuleWin;

    /// <summary>
    /// 河豚皮肤
    /// </summary>
    public Texture mRedTex, mGreenTex, mYellowTex;
    public SkinnedMeshRenderer mBuyHetunRender;
    public ParticleSystem[] mBirthEff;    

    /// <summary>
    /// Plays every bound birth particle system, then one of eight birth sounds (int Random.Range
    /// excludes 9, so suffixes 1 to 8).
    /// </summary>
    private void PlayBirthEff()
    {
        for (int i = 0; i < mBirthEff.Length; i++)
            mBirthEff[i].Play();

        int randomSound = Random.Range(1, 9);
        AudioManager.PlayAudio(GameEnum.BDHT, string.Format("ht_birth_{0}", randomSound), false, 1f);
    }

    /// <summary>
    ///气泡
    /// </summary>
    public GameObject mQiPao;
    public UILabel mLbQiPao;

    /// <summary>
    /// 当前玩家携带的游戏币
    /// </summary>
    public UILabel mGold;
    /// <summary>
    /// Per-fill increment factor; Update adds deltaTime/0.5 of it each frame so the slider reaches
    /// about mTargetRate after 0.5 seconds.
    /// </summary>
    float AddEnergyValue;
    public GameObject mEffMoneyChange;
    public UILabel mMoneyChange;
    public GameObject mEnergyEff;
    public UILabel mResultEnergyValue;
    public UISprite mSprResultEff;


    public GameObject mGoldItem;
    public Transform mGoldFlyTargetTrans;
    public ParticleSystem mEffGetMoney;
    public GameObject mGoldValue;
    /// <summary>
    /// Flight durations queued by ShowGoldEffect, one per coin, and taken back in order by
    /// OnGoldAnimaEnd; an empty queue marks the end of the payout.
    /// </summary>
    Queue<float> mGoldQue = new Queue<float>();

    public override void OnNodeLoad() {
        if (!GameConfig.IsUI720) {
            // Layouts other than the 720 one are scaled up by 1.5 on every axis.
            mTf.localScale = Vector3.one * 1.5f;
        }
        // These five registrations must match the five removals in OnExit, or the handler keeps
        // firing after the screen closes.
        NetEventManager.RegisterEvent(NetCmdType.SUB_C_CLOCK, NetEventHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_C_OPERATE_FRY, NetEventHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_C_COMPOSE_FRY, NetEventHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_GF_SYSTEM_MESSAGE, NetEventHandle);
        NetEventManager.RegisterEvent(NetCmdType.SUB_CM_SYSTEM_MESSAGE, NetEventHandle);
    }

    public override void OnExit() {
        // Destroys the spawned model and clears its manager so a later entry starts without a
        // puffer.
        if (mHetun != null)
            Destroy(mHetun);
        mHetunMgr = null;

        BDHTManager.CurSelectItem = null;

        // Stops any gold label pulse still running so FixedUpdate does nothing after exit.
        mScaleTime = 0f;
        mIsScale = false;
        mScaleType = 0;

        NetEventManager.UnRegisterEvent(NetCmdType.SUB_C_CLOCK, NetEventHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_C_OPERATE_FRY, NetEventHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_C_COMPOSE_FRY, NetEventHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_GF_SYSTEM_MESSAGE, NetEventHandle);
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_CM_SYSTEM_MESSAGE, NetEventHandle);
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="hetunType">河豚类型id</param>
    /// <param name="curScore">当前出售价格</param>
    public void InitData(byte hetunType, long curScore) {
        // Fills the labels and resets per-round state; curScore above 0 means the player already
        // owns a puffer (of hetunType) and it is restored straight away with no buy step.
        mBuyPrice.text = "x" + BDHTManager.CurBasePrice;
        mToBigAnimaSpeed = 1f;
        mCurHeTunScore = 0;
        mQiPao.SetActive(false);
        mGold.text = UserManager.UserGold.ToString();
        mSellHeTunConfirm.SetActive(false);
        mRuleWin.SetActive(false);

        // int Random.Range excludes 4, so one of three background tracks (1 to 3) is picked.
        int randomBg = Random.Range(1, 4);
        AudioManager.PlayMusic(GameEnum.BDHT, string.Format("ht_game_bg_{0}", randomBg), 1f);

        
        // The buy-window model skin follows the room with the same mapping as GetPufferType:
        // NewHand green, Junior yellow, Middle and High red; other room types keep the current
        // texture.
        if(BDHTManager.EnterRoomType == BDHTManager.RoomType.NewHand) {
            mBuyHetunRender.material.mainTexture = mGreenTex;
        }
        else if (BDHTManager.EnterRoomType == BDHTManager.RoomType.Junior) {
            mBuyHetunRender.material.mainTexture = mYellowTex;
        }
        else if (BDHTManager.EnterRoomType == BDHTManager.RoomType.Middle || BDHTManager.EnterRoomType == BDHTManager.RoomType.High) {
            mBuyHetunRender.material.mainTexture = mRedTex;
        }

        if (curScore > 0) {
            mHeTunType = hetunType;
            mBuyWindow.SetActive(false);
            mBtnSell.SetActive(true);
            // mHeTunType must be set before this call, because ShowHeTun picks the prefab from it.
            ShowHeTun(curScore);
        }
        else {
            // No puffer to restore, so the sell panel and energy bar are hidden and only the buy
            // window shows.
            mEnergyBar.SetActive(false);
            mInfoSell.SetActive(false);
            mBtnSell.SetActive(false);
            mBuyWindow.SetActive(true);

            // The three panels are put back to their start positions first, because ShowUIAnima
            // tweens from wherever they currently sit.
            mBuyWindow.transform.localPosition = mBuyWinStartPos;
            mItemRoot.transform.localPosition = mItemRootStartPos;
            mMessage.transform.localPosition = mMessageStartPos;
            // The slide-in starts 0.3 seconds later.
            TimeManager.DelayExec(0.3f, () => {
                ShowUIAnima();
            });
        }

        mPlayerName.text = UserManager.NickName;
        UserManager.SetPlayerIcon(mPlayerHead, UserManager.FaceID);
        UserManager.SetIconFrame(mSprFrame, UserManager.VIP);
        UserManager.SetMember(mSprMember, mPlayerName, UserManager.MemberOrder);
        UserManager.SetVIP(mLbVip, UserManager.VIP);
        mMenu.SetActive(false);
        // Resets the menu arrow to unrotated to match the menu just hidden.
        mArrow.transform.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// 缓动UI
    /// </summary>
    void ShowUIAnima() {
        // Tweens the buy window, item root and message panel from their current positions to their
        // bound target positions over 0.5 seconds each, adding a TweenPosition only when the
        // object has none so repeated calls reuse one component.
        TweenPosition tweenPos = null;
        if (mBuyWindow.GetComponent<TweenPosition>() == null) {
            mBuyWindow.AddComponent<TweenPosition>();
        }
        tweenPos = mBuyWindow.GetComponent<TweenPosition>();
        tweenPos.from = mBuyWindow.transform.localPosition;
        tweenPos.to = mBuyWinTargetPos;
        tweenPos.duration = 0.5f;
        tweenPos.PlayForward();

        if (mItemRoot.GetComponent<TweenPosition>() == null) {
            mItemRoot.AddComponent<TweenPosition>();
        }
        tweenPos = mItemRoot.GetComponent<TweenPosition>();
        tweenPos.from = mItemRoot.transform.localPosition;
        tweenPos.to = mItemRootTargetPos;
        tweenPos.duration = 0.5f;
        tweenPos.PlayForward();

        if(mMessage.gameObject.GetComponent<TweenPosition>() == null) {
            mMessage.gameObject.AddComponent<TweenPosition>();
        }
        tweenPos = mMessage.GetComponent<TweenPosition>();
        tweenPos.from = mMessage.transform.localPosition;
        tweenPos.to = mMessageTargetPos;
        tweenPos.duration = 0.5f;
        tweenPos.PlayForward();
    }

    /// <summary>
    /// 显示河豚
    /// </summary>
    /// <param name="sellPrice">当前出售价格</param>
    void ShowHeTun(long sellPrice) {
        // Spawns the model for mHeTunType under the UI root and wires its manager; type 1 is
        // green, 2 yellow, 3 or 4 red, and any other type leaves the prefab path empty.
        mInfoSell.SetActive(true);
        mEnergyBar.SetActive(true);
        mEnergyBarSlider.value = 0;
        mEffEnergy.SetActive(false);
        string hetunPath = string.Empty;

        if(mHeTunType == 1) {
            hetunPath = "Prefabs/UI/Hetun_Green";
        }
        else if(mHeTunType == 2) {
            hetunPath = "Prefabs/UI/Hetun_Yellow";
        }
        else if (mHeTunType == 3 || mHeTunType == 4) {
            // The high room's puffer (type 4) is the red one, as its room entry shows.
            hetunPath = "Prefabs/UI/Hetun_Red";
        }

        // The spawn values below are fixed; OrginalHeTunScale is captured afterwards so growth is
        // measured from 8800.
        mHetun = ResManager.LoadAndCreate(GameEnum.BDHT, hetunPath, UI.UIRoot.transform);
        mToBigAnimaSpeed = 1f;
        mHetun.name = "Hetun";
        mHetun.transform.localScale = new Vector3(8800f,8800f,8800f);          
        mHetun.transform.eulerAngles = new Vector3(0, 180, 0);
        mHetun.transform.localPosition = new Vector3(0f, 0, 334f);
        OrginalHeTunScale = mHetun.transform.localScale;
        mHetunMgr = mHetun.GetComponent<HeTunManager>();
        // The manager gets the model's Animator, its type and the hit object for the currently
        // selected item.
        mHetunMgr.InitData(mHetun.GetComponent<Animator>());
        mHetunMgr.SetHeTunType(mHeTunType);
        mHetunMgr.SetAttackType(GetAttackItem());

        mSellPrice.text = string.Format("{0}", sellPrice);
        // A price of 0 leaves the score unchanged and skips growth; a positive price becomes the
        // current score, and a score already at the room maximum disables attacks at once.
        if(sellPrice>0 ) {
            mCurHeTunScore = sellPrice;
            if (mCurHeTunScore >= BDHTManager.CurMaxPrice) {
                mHetunMgr.SetAttackState(false, "河豚已达到上限,不能继续攻击");
            }
                

            RefrshItem();
            // Grows the model to match the score; after a fresh buy the price equals the base
            // price, so the rate is 0 and the scale stays at spawn size.
            HeTunToBig();
        }
    }

    /// <summary>
    /// 刷新钓钩的百分比
    /// </summary>
    void RefrshItem() {
        // Passes the current score to each item so its displayed percentage follows the puffer's
        // value.
        for (int i = 0; i < mItemList.Count; i++) {           
            mItemList[i].RefrshPercent(mCurHeTunScore);
        }
    }

    /// <summary>
    /// 获取当前选择的道具
    /// </summary>
    GameObject GetAttackItem() {
        // Maps the selected item to its hit animation object; returns null when nothing is
        // selected or the type has no case.
        if (BDHTManager.CurSelectItem == null) {
            return null;
        }
        switch (BDHTManager.CurSelectItem.SelectItemType) {
            case BDHTManager.SelectItem.CYP:
                return mAnimaHitCyp;
            case BDHTManager.SelectItem.JMDZ:
                return mAnimaHitJmdz;
            case BDHTManager.SelectItem.SZ:
                return mAnimaHitSb;
            case BDHTManager.SelectItem.PDG:
                return mAnimaHitPdg;
        }
        return null;
    }
    /// <summary>
    /// 设置当前选择的道具
    /// </summary>
    void OnSelectItem() {

        // Given as the selection callback in InitItemData; only a live puffer is updated, and a
        // later spawn reads the selection itself in ShowHeTun.
        if (mHetunMgr != null) {
            mHetunMgr.SetAttackType(GetAttackItem());
        }
    }

    public GameObject mItemRoot;
    public GameObject mItemMessage;

    public Vector3 mBuyWinStartPos, mBuyWinTargetPos;
    public Vector3 mItemRootStartPos, mItemRootTargetPos;
    public Vector3 mMessageStartPos, mMessageTargetPos;

    public Transform mLeftBottomAnchor;

    public GameObject mSellHeTunConfirm;

    /// <summary>
    /// Dispatches on the clicked object's name, so renaming a button node breaks its case silently.
    /// </summary>
    public override void OnButtonClick(GameObject obj) {
        switch (obj.name) {
            case "btn_xiala"://菜单
                mMenu.SetActive(!mMenu.activeSelf);
                // The arrow is turned 180 degrees while the menu is open and reset when it closes.
                mArrow.transform.eulerAngles = mMenu.activeSelf ? new Vector3(0, 0, 180f) : Vector3.zero;
                break;
            case "btn_setting"://设置
                UI.EnterUI<UI_setting_new>(GameEnum.All).InitData(true);
                break;
            case "btn_rule"://玩法
                mRuleWin.SetActive(true);
                break;
            case "btn_exit":         
                // Without a connection the game returns to the hall locally; otherwise it sends a
                // forced stand-up for this seat followed by the exit packet.
                if (!NetClient.IsConnected) {
                    GameSceneManager.BackToHall();
                }
                else {
                    //发送站起包 及发送退出游戏包
                    CS_UserStandUp standUp_pack = new CS_UserStandUp();
                    standUp_pack.ForceLeave = 1;
                    standUp_pack.TableID = RoleManager.Self.TableID;
                    standUp_pack.ChairID = RoleManager.Self.ChairSeat;
                    NetClient.Send<CS_UserStandUp>(NetCmdType.SUB_GR_USER_STANDUP, standUp_pack);

                    CMD_GR_SERVER_CONFIG exitpack = new CMD_GR_SERVER_CONFIG();//退出游戏包
                    NetClient.Send<CMD_GR_SERVER_CONFIG>(NetCmdType.SUB_GR_SERVER_CONFIG , exitpack);
                    AudioManager.PlayMusic(GameEnum.BDHT, "ht_main_bg_1", 1f);
                }
                break;
            case "btn_buy"://购孵化器
                BuyHetun();
                break;
            case "btn_sell"://出售
                // Selling goes through the confirm window; only btn_yes sends the request.
                mSellHeTunConfirm.SetActive(true);
                break;
            case "btn_close"://关闭玩法
                mRuleWin.SetActive(false);
                break;
            case "btn_yes"://确认出售河豚
                CS_GR_SellPuffer pack = new CS_GR_SellPuffer();
                // The sell request carries the type of the puffer on screen; the server replies on
                // the same command, handled in NetEventHandle.
                pack.PufferType = mHeTunType;
                NetClient.Send<CS_GR_SellPuffer>(NetCmdType.SUB_C_COMPOSE_FRY, pack);
                mSellHeTunConfirm.SetActive(false);
                break;
            case "btn_no"://取消当前操作
                mSellHeTunConfirm.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 往服务端发送购买河豚的请求
    /// </summary>
    void BuyHetun() {
        CS_GR_BuyPuffer buyHetunPuffer = new CS_GR_BuyPuffer();            
        // The request is sent only for the four known room types; an unknown type yields 0, logs
        // an error and sends nothing.
        byte type = GetPufferType(BDHTManager.EnterRoomType);
        if (type != 0) {
            buyHetunPuffer.PufferType = type;
            // Buy requests travel on SUB_C_CLOCK, the command whose reply NetEventHandle treats as
            // a buy result.
            NetClient.Send<CS_GR_BuyPuffer>(NetCmdType.SUB_C_CLOCK, buyHetunPuffer);
        }
        else {
            LogMgr.LogError("房间类型错误");
        }
    }

    /// <summary>
    /// 根据房间类型 获取购买的河豚类型
    /// </summary>
    byte GetPufferType(BDHTManager.RoomType type) {
        // NewHand 1, Junior 2, Middle 3, High 4; these values also select the prefab in ShowHeTun.
        switch (type) {
            case BDHTManager.RoomType.NewHand:
                return 1;
            case BDHTManager.RoomType.Junior:
                return 2;
            case BDHTManager.RoomType.Middle:
                return 3;
            case BDHTManager.RoomType.High:
                return 4;
        }
        return 0;
    }

    /// <summary>
    /// 销毁河豚
    /// </summary>
    void DestroyHetun(RoleStateType state) {
        // Blocks further attacks and plays the death or burst animation first, then removes the
        // model after a delay in the coroutine.
        mHetunMgr.SetAttackState(false, "河豚已死亡,不能继续攻击");
        mHetunMgr.SetAnima(state, 1f);
        mBtnSell.SetActive(false);
        mEffEnergy.SetActive(false);
        //销毁河豚
        StartCoroutine(DestroyHeTun(state));
    }

    IEnumerator DestroyHeTun(RoleStateType state) {
        // Waits 1.45 seconds so the animation can play before the model is destroyed.
        yield return new WaitForSeconds(1.45f);
        if (state == RoleStateType.Boom) {
            // A burst loads its explosion effect asynchronously; when loaded it is placed at z
            // -334 under the UI root and destroyed half a second after its particles' computed
            // lifetime.
            ResManager.LoadAsyn<GameObject>("Prefabs/UI/Ef_hetun_boom", (ab_info, obj) => {
                GameObject boomObj = Instantiate(obj, UI.UIRoot.transform);
                GameUtils.SetPSRenderQueue(boomObj, 1);
                GameUtils.PlayPS(boomObj);
                boomObj.transform.localPosition = new Vector3(0, 0, -334f);
                Destroy(boomObj, GameUtils.CalPSLife(boomObj) + 0.5f);
            }, GameEnum.BDHT);
            Destroy(mHetun);
            AudioManager.PlayAudio(GameEnum.BDHT, "ht_body_brake_1");
            // The message box appears a further second after the model is removed.
            yield return new WaitForSeconds(1f);
            SystemMessageMgr.Instance.ShowMessageBox("河豚被打爆了");
        }
        else {
            Destroy(mHetun);
        }
        // Clearing the manager and reopening the buy window returns the screen to the buy state
        // for the next round.
        mHetunMgr = null;
        mBuyWindow.SetActive(true);
        mInfoSell.SetActive(false);
        mEnergyBar.SetActive(false);
    }

    private void NetEventHandle(NetCmdType type, NetCmdPack pack) {
        switch (type) {
            case NetCmdType.SUB_C_CLOCK:
                // Buy reply: the server's type is stored before OnBuyHeTunSuccess, which spawns
                // the model from it.
                SC_GR_BuyPuffer buy_resp = pack.ToObj<SC_GR_BuyPuffer>();
                mHeTunType = buy_resp.PufferType;
                OnBuyHeTunSuccess();
                break;
            case NetCmdType.SUB_C_OPERATE_FRY:
                SC_GR_Attack attack_resp = pack.ToObj<SC_GR_Attack>();
                // Attack reply: the attack cooldown is cleared on the manager before the result is
                // applied.
                mHetunMgr.IsAttackCD = false;
                OnAttackHeTun(attack_resp);               
                break;
            case NetCmdType.SUB_C_COMPOSE_FRY:
                // Sell reply: the model is removed with the Dead state (no explosion) and coins
                // are flown; the score is not reset here, so the payout label later shows the
                // value just sold.
                DestroyHetun(RoleStateType.Dead);
                AudioManager.PlayAudio(GameEnum.BDHT, "ht_shop_sell_1");
                ShowGoldEffect();
                break;
            case NetCmdType.SUB_GF_SYSTEM_MESSAGE://系统消息
                SC_GR_GF_SystemMessage gf_sysmsg = pack.ToObj<SC_GR_GF_SystemMessage>();
                // Messages of type 1 go to slot 3 of the message panel, all others to slot 1.
                if (gf_sysmsg.Type == 1) {
                    mMessage.AddMessage(3, gf_sysmsg.Message);
                }
                else {
                    mMessage.AddMessage(1, gf_sysmsg.Message);
                }
                break;
            case NetCmdType.SUB_CM_SYSTEM_MESSAGE:
                SC_GR_CM_SystemMessage cm_sysmsg = pack.ToObj<SC_GR_CM_SystemMessage>();
                mMessage.AddMessage(1, cm_sysmsg.Message);
                break;
        }
    }

    /// <summary>
    /// 成功购买孵化器后刷新界面
    /// </summary>
    void OnBuyHeTunSuccess() {
        // Timeline after a successful buy: at once the gold label, a minus-price effect and the
        // birth effects; after 0.3 seconds the puffer spawns with attacks blocked; after 1.0
        // second the dialog and sell button; the bubble hides by 3.0 seconds.
        mGold.text = UserManager.UserGold.ToString();
        mBuyWindow.SetActive(false);
        mBtnSell.SetActive(false);
        mMoneyChange.text = string.Format("-{0}", BDHTManager.CurBasePrice);
        StartCoroutine(ShowMoenyChangeEff());
        PlayBirthEff();

        TimeManager.DelayExec(0.3f, () => {
            ShowHeTun(BDHTManager.CurBasePrice);           
            // Attacks stay blocked while the birth plays out; they are re-enabled in the nested
            // delay below.
            mHetunMgr.SetAttackState(false, string.Empty);

            //播放河豚出生音效，出生音效播放后 在播放河豚气泡文字音效，河豚气泡文字音效播放完毕 河豚才可以被攻击
            TimeManager.DelayExec(0.7f, () => {
                // int Random.Range excludes 8, so a dialog index from 1 to 7, which also picks the
                // bubble text and is used to stop the same sound.
                int random = Random.Range(1, 8);
                AudioManager.PlayAudio(GameEnum.BDHT, string.Format("ht_dialog_{0}", random));

                mBtnSell.SetActive(true);
                if (mQiPao != null) {
                    mQiPao.SetActive(true);
                    // Re-enables attacks and passes a callback that hides the bubble and stops
                    // this dialog sound.
                    mHetunMgr.SetAttackState(true, string.Empty, () => {
                        mQiPao.SetActive(false);
                        AudioManager.StopAudio(GameEnum.BDHT, string.Format("ht_dialog_{0}", random));
                    });
                    mLbQiPao.text = GetQiPaoContent(random);
                }

                // Hides the bubble two seconds later in any case.
                TimeManager.DelayExec(2f, () => {
                    if (mQiPao != null) {
                        mQiPao.SetActive(false);
                    }
                });
            });
        });
    }

    /// <summary>
    /// Index 1 to 7 returns a fixed line; any other index returns an empty string.
    /// </summary>
    string GetQiPaoContent(int index) {
        switch (index) {
            case 1:
                return "嘟！嘟！嘟！宝宝又来了！";            
            case 2:
                return "哈哈，该打针吃药了！";                                
            case 3:
                return "嘿嘿，今晚让你跪榴莲！";                                           
            case 4:
                return "嘿嘿，胖胖的宝宝压死你哦！";                                           
            case 5:
                return "妈咪妈咪哄！";                                          
            case 6:
                return "我要像拍苍蝇一样拍死你！";                                           
            case 7:
                return "我要砸碎你的头哦！";                                           
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 显示击打结果
    /// </summary>
    void ShowResult() {

        // The ToBig animation plays at the speed left by the previous growth, because HeTunToBig
        // only recomputes it afterwards.
        StartCoroutine(ShowGetScore());
        mHetunMgr.SetAnima(RoleStateType.ToBig, mToBigAnimaSpeed);
        HeTunToBig();
        CheckHeTunMax();

        // Restarts the gold label pulse from phase 0 (growing) for FixedUpdate to run.
        mScaleTime = 0f;
        mScaleType = 0;
        mIsScale = true;

        mSellPrice.text = mCurHeTunScore + "";
    }

    /// <summary>
    /// 金币缩小放大 表现
    /// </summary>
    void updateGoldeScale(float detal) {
        // Phase 0 adds delta to mScaleTime until it reaches 0.15, with scale = original × (1 +
        // time × 5), so 1.75 times at 0.15; phase 1 then subtracts delta back to 0, where the
        // pulse ends at the original size.
        if (mIsScale) {
            if (mScaleTime >= 0.15f || mScaleType == 1) {
                mScaleType = 1;
                mScaleTime -= detal;
                mGoldValue.transform.localScale = mOldScale * (1f + mScaleTime * 5f);
                if (mScaleTime <= 0) {
                    mScaleTime = 0;
                    mIsScale = false;
                }
            }
            else {
                mScaleType = 0;
                mScaleTime += detal;
                mGoldValue.transform.localScale = mOldScale * (1f + mScaleTime * 5f);
            }
        }
    }

    private void FixedUpdate() {
        // Drives the gold label pulse at the fixed timestep.
        updateGoldeScale(Time.fixedDeltaTime);
    }

    /// <summary>
    /// 显示获取金币数量
    /// </summary>
    IEnumerator ShowGetScore() {
        // Clones the hidden score popup under the same parent, shows it after 0.2 seconds and
        // destroys it 0.5 seconds later, so overlapping hits each get their own copy.
        GameObject obj = Instantiate(mGetScore,mGetScore.transform.parent );
        obj.SetActive(false);

        yield return new WaitForSeconds(0.2f);
        obj.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        Destroy(obj);
    }

    /// <summary>
    /// 显示金币变化效果
    /// </summary>
    IEnumerator ShowMoenyChangeEff() {
        // Turned off first and on again after 0.2 seconds; it is hidden after 0.7 seconds more,
        // 0.9 seconds from the call.
        mEffMoneyChange.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        if (mEffMoneyChange != null) {
            mEffMoneyChange.SetActive(true);
        }

        yield return new WaitForSeconds(0.7f);
        if (mEffMoneyChange != null) {//防止在等待的时候 练习界面关了 为null
            mEffMoneyChange.SetActive(false);
        }
    }

    public void OnAttackHeTun(SC_GR_Attack attackResp) {
        mEffEnergy.SetActive(false);
        // RetCode 0 is a successful hit with new score and gain; RetCode 1 is a burst that zeroes
        // the score; any other code only updates the energy display.
        if (attackResp.RetCode == 0) {
            mCurHeTunScore = attackResp.CurScore;
            // Items are refreshed before ShowResult so their percentages use the new score.
            RefrshItem();
            mLbGetScore.text = string.Format("+{0}", attackResp.GetScore);

            ShowResult();
        }
        else if (attackResp.RetCode == 1) {
            mCurHeTunScore = 0;
            DestroyHetun(RoleStateType.Boom);
        }
        // Runs for every reply code; an energy value of 0 shows nothing.
        ShowEnergy(attackResp.PowerValue);
    }

    /// <summary>
    /// 河豚变大
    /// </summary>
    void HeTunToBig() {
        // The check reads the scale before this call: below twice the spawn scale it is set to
        // spawn × (1 + rate), otherwise pinned at twice. With spawn 8800 and rate 0.1 the scale
        // becomes 9680.
        float bigRate = CaclHeTunBigRate();
        if (mHetun.transform.localScale.x < OrginalHeTunScale.x*2) {
            mHetun.transform.localScale = OrginalHeTunScale * (1+bigRate);
        }
        else {
            mHetun.transform.localScale = OrginalHeTunScale * 2;
        }
        // Speed becomes 1 − 0.5 × rate (rate 0.5 gives 0.75); since the test reads the previous
        // value, a result below 0.5 can be stored once before the next call pins it at 0.5.
        if (mToBigAnimaSpeed > 0.5f) {
            mToBigAnimaSpeed = 1f - 0.005f * (bigRate / 0.01f);
        }
        else {
            mToBigAnimaSpeed = 0.5f;
        }

    }

    /// <summary>
    /// 计算河豚变大的比率
    /// </summary>
    float CaclHeTunBigRate() {
        // A zero score means no puffer, so no growth.
        if (mCurHeTunScore == 0) {
            return 0f;
        }
        long base_score = BDHTManager.CurBasePrice;
        long haveGetScore = mCurHeTunScore - base_score;//被攻击获取到的分数
        // Equivalent to gain / (4 × base): with base 1000 and score 1400, 400 / 40 × 0.01 = 0.1.
        // The long gain is divided by a float, so the division is floating-point.
        float rate = haveGetScore / (base_score * 0.04f) * 0.01f;
        return rate;
    }

    /// <summary>
    /// 显示能量条效果
    /// </summary>
    void ShowEnergy(byte energyValue) {
        // energyValue is a byte, so this returns only on 0.
        if (energyValue <= 0) {
            return;
        }
        // Starts a fresh fill from 0 on every call and moves the effect back to y -180; Update
        // then animates toward this rate.
        mTargetRate = ((float)energyValue / 100);
        mEffEnergy.SetActive(true);
        isStartShowEnegry = true;
        mEnergyBarSlider.value = 0;
        AddEnergyValue = mTargetRate;
        mEffEnergy.transform.localPosition = new Vector3(0, -180f, 0);
        mCurSliderTime = 0f;
        AudioManager.PlayAudio(GameEnum.BDHT, "ht_grow_green_1");

    }


    /// <summary>
    /// 显示金币
    /// </summary>
    void ShowGoldEffect() {
        // Coin count and scale depend on the room; any other room type leaves count at 0, so no
        // coins are spawned.
        int count = 0;
        int range = 0;
        float scale = 0f;

        if (BDHTManager.EnterRoomType == BDHTManager.RoomType.NewHand) {
            // Random.Range with ints excludes the upper bound: 5 to 15 coins here, 5 to 20 for
            // Junior, 5 to 25 for Middle and High.
            count = Random.Range(5, 16);
            scale = 1f;
        }
        else if (BDHTManager.EnterRoomType == BDHTManager.RoomType.Junior) {
            count = Random.Range(5, 21);
            scale = 1.2f;
        }
        else if (BDHTManager.EnterRoomType == BDHTManager.RoomType.Middle || BDHTManager.EnterRoomType == BDHTManager.RoomType.High) {
            count = Random.Range(5, 26);
            scale = 1.5f;
        }

        // Spread radius grows with the count: up to 10 coins 80, 11 to 15 coins 134, more than 15
        // coins 167.
        if (count <= 10) {
            range = 80;
        }
        else if (count > 10 && count <= 15) {
            range = 134;
        }
        else {
            range = 167;
        }
        mGoldQue.Clear();
        for (int i = 0; i < count; i++) {
            GameObject gold = Instantiate(mGoldItem, transform);
            gold.transform.localPosition = Vector3.zero;
            gold.SetActive(true);
                       
            // int Random.Range gives 0 to range − 1 for each offset.
            float tempXpos = Random.Range(0, range);
            float tempYpos = Random.Range(0, range);
            // One of eight placements: cases 1 to 4 use both offsets in the four diagonal
            // quadrants, cases 5 to 8 put the coin on an axis using only the y offset.
            int randomQuad = Random.Range(1, 9);
            if (randomQuad == 1) {
                gold.transform.localPosition = new Vector3(tempXpos, tempYpos, 0);
            }else if(randomQuad == 2) {
                gold.transform.localPosition = new Vector3(-tempXpos, tempYpos, 0);
            }
            else if (randomQuad == 3) {
                gold.transform.localPosition = new Vector3(tempXpos, -tempYpos, 0);
            }
            else if (randomQuad == 4) {
                gold.transform.localPosition = new Vector3(-tempXpos, -tempYpos, 0);
            }
            else if (randomQuad == 5) {
                gold.transform.localPosition = new Vector3(0, -tempYpos, 0);
            }
            else if (randomQuad == 6) {
                gold.transform.localPosition = new Vector3(-tempYpos, 0, 0);
            }
            else if (randomQuad == 7) {
                gold.transform.localPosition = new Vector3(tempYpos, 0, 0);
            }
            else if (randomQuad == 8) {
                gold.transform.localPosition = new Vector3(0, tempYpos,0);
            }

            

            gold.transform.localScale = new Vector3(scale, scale, 1f);
            AnimBounce anim = gold.GetComponent<AnimBounce>();
            if (anim == null)
                anim = gold.AddComponent<AnimBounce>();
            // Each coin bounces with strength scale × 200 and then calls OnGoldAnimaEnd to fly
            // off.
            anim.StartPlay(scale * 200, 0.25f, 4);
            anim.OnEnd = OnGoldAnimaEnd;

            // Flight duration 0.5 + i × 0.03 seconds, so with 20 coins the durations run from 0.5
            // to 1.07.
            float tempTime2 = 0.5f + i * 0.03f;
            mGoldQue.Enqueue(tempTime2);
        }
    }

    /// <summary>
    /// 弹跳动画缓动结束 播放移动动画
    /// </summary>
    /// <param name="obj_gold"></param>
    void OnGoldAnimaEnd(GameObject obj_gold) {
        // Adds a tween that flies the coin to the sum of the target's and the left-bottom anchor's
        // local positions.
        TweenPosition tweenPos = obj_gold.AddComponent<TweenPosition>();
        tweenPos.from = obj_gold.transform.localPosition;
        tweenPos.to = mGoldFlyTargetTrans.localPosition + mLeftBottomAnchor.localPosition;

        // Durations are taken in the order bounces end, not tied to a particular coin.
        float tempTime = mGoldQue.Dequeue();
        tweenPos.duration = tempTime;

        tweenPos.AddOnFinished(() => {
            // Any coin whose flight finishes after every duration has been dequeued shows the
            // plus-score label, plays the money effect and refreshes the gold label; every coin is
            // destroyed on finishing.
            if (mGoldQue.Count == 0 && mMoneyChange != null) {
                mMoneyChange.text = string.Format("+{0}", mCurHeTunScore);
                StartCoroutine(ShowMoenyChangeEff());

                mEffGetMoney.gameObject.SetActive(true);
                mEffGetMoney.Play();
                mGold.text = UserManager.UserGold.ToString();
            }
            Destroy(obj_gold);
        });
    }

    private void Update() {
        if (isStartShowEnegry) {
            mCurSliderTime += Time.deltaTime;
            // Adds deltaTime / 0.5 of the target per frame; at 60 frames per second and target
            // 0.85 that is about 0.028 a frame.
            float a = Time.deltaTime / 0.5f;
            
            mEnergyBarSlider.value += a *AddEnergyValue;
            mEffEnergy.transform.localPosition = new Vector3(0, -180f + mEnergyBarSlider.value * mEnegyMaxHigh, 0);

            if (mCurSliderTime >= 0.5f) {
                isStartShowEnegry = false;
                // After 0.5 seconds the slider and effect are snapped to the exact target to
                // remove frame-step drift.
                mEnergyBarSlider.value = mTargetRate;

                mEffEnergy.transform.localPosition = new Vector3(0, -180f + mTargetRate * mEnegyMaxHigh, 0);
                float tempValue = mTargetRate * 100;
                mResultEnergyValue.text = tempValue.ToString();
                // A result of 100 or more shows no rating; 70 to 80 is good, above 80 to 90 great,
                // above 90 and below 100 amazing, and anything lower clears the sprite name but
                // still shows the effect.
                if (tempValue < 100) {
                    if (tempValue >= 70 && tempValue <= 80) {
                        mSprResultEff.spriteName = "good";
                        AudioManager.PlayAudio(GameEnum.BDHT, "ht_good_1");
                    }
                    else if (tempValue > 80 && tempValue <= 90) {
                        mSprResultEff.spriteName = "great";
                        AudioManager.PlayAudio(GameEnum.BDHT, "ht_great_1");
                    }
                    else if (tempValue > 90 && tempValue < 100) {
                        mSprResultEff.spriteName = "amazing";
                        AudioManager.PlayAudio(GameEnum.BDHT, "ht_amazing_1");
                    }else {
                        mSprResultEff.spriteName = null;
                    }
                    mEnergyEff.SetActive(true);
                    StartCoroutine(HideEnergyEff());
                }
            }
        }
    }

    IEnumerator HideEnergyEff() {
        // Hides the rating effect 0.7 seconds later, skipping the call if the object has been
        // destroyed.
        yield return new WaitForSeconds(0.7f);
        if (mEnergyEff != null) {
            mEnergyEff.SetActive(false);
        }
    }

    /// <summary>
    /// 检查当前河豚是否已经达到最大值  达到最大值 就不能继续攻击
    /// </summary>
    void CheckHeTunMax() {
        // At or above the room's maximum price the puffer plays its growth sound and attacks are
        // blocked.
        if (mCurHeTunScore >= BDHTManager.CurMaxPrice) {
            AudioManager.PlayAudio(GameEnum.BDHT, "ht_body_grow_1");
            mHetunMgr.SetAttackState(false, "河豚已达到上限,不能继续攻击");
        }
    }

    public override void OnNodeAsset(string name, Transform tf) {
        // Binds scene nodes by name; several templates and effects are hidden here so they show
        // only when the battle code enables them.
        switch (name) {
            case "bg_menu":
                mMenu = tf.gameObject;
                break;
            case "texture_player":
                mPlayerHead = tf.GetComponent<UITexture>();
                break;
            case "spr_frame":
                mSprFrame = tf.GetComponent<UISprite>();
                break;
            case "lb_player_name":
                mPlayerName = tf.GetComponent<UILabel>();
                break;
            case "spr_member":
                mSprMember = tf.GetComponent<UISprite>();
                break;
            case "lb_vip ":
                mLbVip = tf.GetComponent<UILabel>();
                break;
            case "lb_buy_price":
                mBuyPrice = tf.GetComponent<UILabel>();
                break;
            case "lb_sell_price":
                mSellPrice = tf.GetComponent<UILabel>();
                break;
            case "spr_arrow":
                mArrow = tf.GetComponent<UISprite>();
                break;
            case "energy_bar":
                mEnergyBar = tf.gameObject;
                break;
            case "info_sell":
                mInfoSell = tf.gameObject;
                break;
            case "buy":
                mBuyWindow = tf.gameObject;
                break;

            case "item_message":
                mMessage = BindItem<Item_Bdht_Message>(tf.gameObject);
                break;
            case "btn_sell":
                mBtnSell = tf.gameObject;
                break;
            case "energy_slider":
                mEnergyBarSlider = tf.GetComponent<UISlider>();
                break;
            case "ef_energy":
                mEffEnergy = tf.gameObject;
                break;
            case "anima_hit_cyp":
                mAnimaHitCyp = tf.gameObject;
                break;
            case "anima_hit_sb":
                mAnimaHitSb = tf.gameObject;
                break;
            case "anima_hit_jmdz":
                mAnimaHitJmdz = tf.gameObject;
                break;
            case "anima_hit_pdg":
                mAnimaHitPdg = tf.gameObject;
                break;
            case "lb_get_score":
                mLbGetScore = tf.GetComponent<UILabel>();
                break;
            case "get_score":
                mGetScore = tf.gameObject;
                // Kept hidden as a template; ShowGetScore clones it for each hit.
                mGetScore.SetActive(false);
                break;
            case "item_cyp":
                // Each item node is bound, initialised with its price and added to mItemList; if a
                // node is bound twice the item is listed twice.
                Item_Bdht_Item item_cyp = BindItem<Item_Bdht_Item>(tf.gameObject);              
                SetItemInfo(BDHTManager.SelectItem.CYP, item_cyp);
                mItemList.Add(item_cyp);
                break;
            case "item_jmdz":
                Item_Bdht_Item item_jmdz = BindItem<Item_Bdht_Item>(tf.gameObject);
                SetItemInfo(BDHTManager.SelectItem.JMDZ, item_jmdz);
                mItemList.Add(item_jmdz);
                break;
            case "item_sb":
                Item_Bdht_Item item_sb = BindItem<Item_Bdht_Item>(tf.gameObject);
                SetItemInfo(BDHTManager.SelectItem.SZ, item_sb);
                mItemList.Add(item_sb);
                break;
            case "item_pdg":
                Item_Bdht_Item item_pdg = BindItem<Item_Bdht_Item>(tf.gameObject);
                SetItemInfo(BDHTManager.SelectItem.PDG, item_pdg);
                mItemList.Add(item_pdg);
                break;
            case "window_rule":
                mRuleWin = tf.gameObject;
                break;
            case "tex_hetun_yellow":
                mYellowTex = tf.GetComponent<UITexture>().mainTexture;
                break;
            case "tex_hetun_red":
                mRedTex = tf.GetComponent<UITexture>().mainTexture;
                break;
            case "tex_hetun_green":
                mGreenTex = tf.GetComponent<UITexture>().mainTexture;
                break;
            case "buy_hetun":
                mBuyHetunRender = tf.GetComponentInChildren<SkinnedMeshRenderer>(true);
                break;
            case "ef_ht_birth":
                mBirthEff = tf.GetComponentsInChildren<ParticleSystem>(true);
                break;
            case "qipao":
                mQiPao = tf.gameObject;
                break;
            case "lb_qipao":
                mLbQiPao = tf.GetComponent<UILabel>();
                break;
            
            case "lb_gold":
                mGold = tf.GetComponent<UILabel>();
                break;
            case "eff_money_change":
                mEffMoneyChange = tf.gameObject;
                mEffMoneyChange.SetActive(false);
                break;
            case "lb_money_change":
                mMoneyChange = tf.GetComponent<UILabel>();
                break;
            case "ef_ht_power":
                mEnergyEff = tf.gameObject;
                mEnergyEff.SetActive(false);
                break;
            case "lb_number":
                mResultEnergyValue = tf.GetComponent<UILabel>();
                break;
            case "spr_notice":
                mSprResultEff = tf.GetComponent<UISprite>();
                break;
   
            case "anim_bdht_sell":
                mGoldItem = tf.gameObject;
                // Hidden template for the coins ShowGoldEffect spawns.
                mGoldItem.SetActive(false);
                break;
            case "fly_target_pos":
                mGoldFlyTargetTrans = tf;
                break;
            case "eff_gold":
                mEffGetMoney = tf.GetComponent<ParticleSystem>();
                mEffGetMoney.gameObject.SetActive(false);
                break;
            case "gold_value":
                mGoldValue = tf.gameObject;
                // The label's scale at bind time is the base size the pulse scales from and
                // returns to.
                mOldScale = mGoldValue.transform.localScale;
                break;
            case "item_root":
                mItemRoot = tf.gameObject;
                break;
            case "buywin_startpos":
                mBuyWinStartPos = tf.localPosition;
                break;
            case "buywin_targetpos":
                mBuyWinTargetPos = tf.localPosition;
                break;
            case "itemroot_startpos":
                mItemRootStartPos = tf.localPosition;
                break;
            case "itemroot_targetpos":
                mItemRootTargetPos = tf.localPosition;
                break;
            case "message_startpos":
                mMessageStartPos = tf.localPosition;
                break;
            case "message_targetpos":
                mMessageTargetPos = tf.localPosition;
                break;
            case "anchor_left_bottom":
                mLeftBottomAnchor = tf;
                break;
            case "window_queren":
                mSellHeTunConfirm = tf.gameObject;
                break;
        }
    }

    /// <summary>
    /// Elapsed pulse time; rises to 0.15 in phase 0 and falls back to 0 in phase 1.
    /// </summary>
    float mScaleTime = 0f;
    Vector3 mOldScale;
    bool mIsScale;
    int mScaleType;//0:放大  1：缩小

    /// <summary>
    /// 设置物品显示内容
    /// </summary>
    /// <param name="type">类型</param>
    /// <param name="item">物品对应的item</param>
    void SetItemInfo(BDHTManager.SelectItem type, Item_Bdht_Item item) {
        // Each item type is looked up by a fixed item ID: CYP 1001, JMDZ 1002, SZ 1003, PDG 1004.
        switch (type) {
            case BDHTManager.SelectItem.CYP:
                InitItemData(item, type, 1001);           
                break;
            case BDHTManager.SelectItem.JMDZ:
                InitItemData(item, type, 1002);
                break;
            case BDHTManager.SelectItem.PDG:
                InitItemData(item, type, 1004);
                break;
            case BDHTManager.SelectItem.SZ:
                InitItemData(item, type, 1003);
                break;
        }
    }

    void InitItemData(Item_Bdht_Item item, BDHTManager.SelectItem type, uint id) {
        // Scans the manager's item array for the ID and initialises the item with the selection
        // callback, its type, the price and the current score; with no match the item is left
        // uninitialised, and it is initialised once for each matching entry.
        for (int i = 0; i < BDHTManager.mItemArrary.Length; i++) {
            if (BDHTManager.mItemArrary[i].ItemID == id) {
                item.InitData( OnSelectItem, type, BDHTManager.mItemArrary[i].Price, mCurHeTunScore);
            }
        }
    }    
}
