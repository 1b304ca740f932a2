/*
 * Runs the main hall screen of the fish-pond mode. OnNodeLoad registers network and game-event
 * handlers that OnExit removes again. OnNodeAsset binds named scene nodes to the fields. InitData
 * should run after binding, because it fills labels, bars and the fish overlays through those
 * fields. mItemList holds one Item_FishState overlay per fish in YYCFishManager.dic_fish, and
 * RefershFryInfo keeps it in step with that collection. Screen clicks are raycast to fish and
 * routed to their overlay. Server replies are matched to overlays by UniqueCode and shown as
 * short-lived animations. Each overlay follows its fish on screen, cycles its icon by fish state,
 * and sends feed or collect requests when clicked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;

public class UI_YYC_MainHall : UILayer
{
	public UITexture mTexturePlayer;
	public UISprite mSprFrame;
	public UILabel mLbVip;
	public UISprite mSprMember;
	public UILabel mLbLv;
	public UISprite mSprExp;
	public UILabel mLbNickName;
	public UILabel mLbGameID;
	public Transform mTfEffContent;
	public Item_FishState item_fishstate;
	public Animator mAnimNum;
	public Animator mAnimBaoShiDu;
	public Transform mTfGameSceneBG;
	public Transform mTfMenu;
	public GameObject mBtnShowMenu;
	public GameObject mBtnPigBaby;
	public Transform mTfIconExp;
	public UILabel mLbFishPoolLv;
	public UILabel mLbFishPoolExp;
	public UISlider mBarFishPoolExp;
	public UISprite mSprIconGold;
	public UILabel mLbGold;
	public UILabel mLbTicket;

	/// <summary>
	/// Overlays currently shown, one per live fish; ClickFish, OperateFry and FryAward search it
	/// linearly, by fish reference or by the fry's UniqueCode.
	/// </summary>
	public List<Item_FishState> mItemList = new List<Item_FishState>();

	/// <summary>
	/// 数据初始化
	/// </summary>
	public void InitData()
	{
		UpdateUserInfo();
		UpdateFishPoolLvInfo();
		RefershFryInfo();
		ShowMenu(true);
	}

	/// <summary>
	/// The matching overlay opens its info panel and every other overlay hides its panel, so a
	/// click leaves at most the clicked fish's panel open.
	/// </summary>
	private void ClickFish(YYCFish fish)
	{
		foreach (var item in mItemList)
		{
			if (item.mFish == fish)
			{
				item.ClickFish();
			}
			else
			{
				item.HideProInfo();
			}
		}
	}

	void Update()
	{
		// Clicks that land on UI widgets are ignored, so tapping a button does not also select a
		// fish behind it.
		if(Input.GetMouseButtonDown(0) && !GInput.IsClickUI)
		{
			Ray ray = SingleTon<SceneObjMgr>.Instance.MainCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit[] hits = Physics.RaycastAll(ray);
			YYCFish fish = null;
			for (int i = 0; i < hits.Length; i++)
			{
				// GetComponentInParent lets a collider on any child of a fish count as a hit on
				// that fish; the first hit in the array that resolves to a fish wins, and
				// RaycastAll does not sort hits by distance.
				fish = hits[i].collider.gameObject.GetComponentInParent<YYCFish>();
				if (fish != null)
				{
					this.ClickFish(fish);
					return;
				}
			}
			// Reached when no hit belongs to a fish, so clicking empty scene closes every open
			// info panel.
			if (fish == null)
			{
				foreach (var item in mItemList)
				{
					item.HideProInfo();
				}
			}
		}
	}

	/// <summary>
	/// 刷新玩家信息
	/// </summary>
	public void UpdateUserInfo()
	{
		mLbNickName.text = UserManager.NickName;
		mLbGameID.text = string.Format("ID:{0}",UserManager.GameID);
		mLbGold.text = UserManager.UserGold.ToString();                                             //金币
		mLbTicket.text = UserManager.ToTicketStr(UserManager.UserTicket);  //电信券
		UserManager.SetPlayerIcon(mTexturePlayer,UserManager.FaceID);
		UserManager.SetIconFrame(mSprFrame,UserManager.VIP);
		UserManager.SetVIP(mLbVip,UserManager.VIP);
		UserManager.SetMember(mSprMember, mLbNickName, UserManager.MemberOrder);
		UpdateUserLvInfo();
	}
	
	/// <summary>
	/// The fill is exp divided by the level's requirement, e.g. 30 exp with ExpLevel 120 gives
	/// 0.25; without a PlayerVo the bar is shown full.
	/// </summary>
	public void UpdateUserLvInfo()
	{
		mLbLv.text = string.Format("{0}级", UserManager.UserLv);
		if(UserManager.PlayerVo != null)
		{
			mSprExp.fillAmount = UserManager.UserExp * 1.0f/UserManager.PlayerVo.ExpLevel;
		}
		else
		{
			mSprExp.fillAmount = 1.0f;
		}
	}
	
	/// <summary>
	/// A missing level record or ExpLevel of 0 is treated as max level, which also keeps the
	/// division below from using zero; e.g. 40 exp of 200 shows "40/200" and a bar of 0.2.
	/// </summary>
	public void UpdateFishPoolLvInfo()
	{
		mLbFishPoolLv.text = string.Format("{0}级", YYCGameManager.FishPoolLv);
		if(YYCGameManager.FishPoolLvVo == null || YYCGameManager.FishPoolLvVo.ExpLevel == 0)
		{
			mLbFishPoolExp.text = "已满级";
			mBarFishPoolExp.value = 1.0f;
		}
		else
		{
			mLbFishPoolExp.text = string.Format("{0}/{1}", YYCGameManager.FishPoolExp,YYCGameManager.FishPoolLvVo.ExpLevel);
			mBarFishPoolExp.value = YYCGameManager.FishPoolExp * 1.0f/YYCGameManager.FishPoolLvVo.ExpLevel;
		}
	}

	/// <summary>
	/// 刷新鱼苗
	/// </summary>
	private void RefershFryInfo()
	{
		//创建一个字典，遍历创建的鱼
		Dictionary<YYCFish, bool> fish = new Dictionary<YYCFish, bool>();
		// The dictionary is used as a set of live fish; Dictionary.Add throws on a repeated key,
		// so each fish object must appear once in dic_fish values.
		foreach(var item in YYCFishManager.dic_fish.Values)
		{
			fish.Add(item, true);
		}
		// Overlays whose fish is gone are destroyed and removed, with i-- so the element shifted
		// into slot i is not skipped; surviving fish are taken out of the set and their state
		// rechecked.
		for (int i = 0; i < mItemList.Count; i++)
		{
			if (mItemList[i].mFish == null || !fish.ContainsKey(mItemList[i].mFish) )
			{
				UnityEngine.Object.Destroy(mItemList[i].mObj);
				mItemList.RemoveAt(i);
				i--;
			}
			else
			{
				fish.Remove(mItemList[i].mFish);
				mItemList[i].CheckState();
			}
		}
		// Whatever remains in the set has no overlay yet, so a copy of the hidden template is
		// created under the effect panel for each such fish.
		foreach(var item in fish.Keys)
		{
			Item_FishState state = this.AddItem<Item_FishState>(this.item_fishstate, this.mTfEffContent);
			state.InitData(item);
			mItemList.Add(state);
		}
	}

	/// <summary>
	/// Non-zero RetCode replies are ignored; only feed and chase operations produce a visible
	/// reaction here.
	/// </summary>
	private void OperateFry(SC_GR_OperateFry cmd)
	{
		if (cmd.RetCode == 0)
		{
			if (cmd.OperType == (byte)YYCPb.EM_FryOperType.OFO_WeiYang)
			{
				foreach (var item in mItemList)
				{
					if(item.mFish.mFryInfo.msg_fry.UniqueCode == cmd.FryInfo.UniqueCode)
					{
						// The template is inactive, so the copy is activated explicitly below and
						// parented to the overlay so it appears at the fish.
						Animator eff_operate = UnityEngine.Object.Instantiate<Animator>(this.mAnimBaoShiDu, item.mTf);
						
						var lb = eff_operate.GetComponentInChildren<UILabel>(true);
						// The popup shows PreWeiYang when it is positive and falls back to
						// HappyHealthy otherwise.
						if(item.mFish.mFryInfo.PreWeiYang > 0)
						{
							lb.text = string.Format("饥饿值+{0}", item.mFish.mFryInfo.PreWeiYang);
						}
						else
						{
							lb.text = string.Format("饥饿值+{0}", item.mFish.mFryInfo.HappyHealthy);
						}
						
						eff_operate.gameObject.SetActive(true);
						eff_operate.transform.position = item.mTf.position;

						// The copy is destroyed after the length of the animator's current layer-0
						// state, read right after activation.
						UnityEngine.Object.Destroy(eff_operate.gameObject,eff_operate.GetCurrentAnimatorStateInfo(0).length);
						break;
					}
				}
			}
			else if (cmd.OperType == (byte)YYCPb.EM_FryOperType.OFO_Chasing)
			{
				foreach (var item in mItemList)
				{
					if(item.mFish.mFryInfo.msg_fry.UniqueCode == cmd.FryInfo.UniqueCode)
					{
						// A chase reply resets the fish's speed modifiers and then applies two
						// boosts of strength 3.
						item.mFish.ClearSpd();
						item.mFish.AddSpd(3,0);
						item.mFish.AddSpd(3,1);
						break;
					}
				}
			}
		}
	}

	private void FryAward(SC_GR_FryAward cmd)
	{
		foreach (var item in mItemList)
		{
			// Only gold-type fish whose UniqueCode matches get the score popup; a reply for any
			// other fish shows nothing.
			if(item.mFish.mFryInfo.vo_fry.Type == (byte)YYCPb.EM_FryType.FT_Gold && item.mFish.mFryInfo.msg_fry.UniqueCode == cmd.UniqueCode)
			{
				Animator eff_operate = UnityEngine.Object.Instantiate<Animator>(this.mAnimNum, item.mTf);
				
				eff_operate.gameObject.SetActive(true);
				eff_operate.transform.position = item.mTf.position;
				eff_operate.GetComponentInChildren<UILabel>().text = cmd.Score.ToString();
				
				UnityEngine.Object.Destroy(eff_operate.gameObject, eff_operate.GetCurrentAnimatorStateInfo(0).length);
				break;
			}
		}
	}

	private void OnNetHandle(NetCmdType type, NetCmdPack pack)
	{
		switch (type)
		{
			case NetCmdType.SUB_GR_PROPERTY_EFFECT:
				this.UpdateUserInfo();
				break;
			case NetCmdType.SUB_C_MONTH_CARD_AWARD:
				// The SUB_C_MONTH_CARD_AWARD command is decoded as SC_GR_OperateFry and handled as
				// a fry operation result.
				this.OperateFry(pack.ToObj<SC_GR_OperateFry>());
				break;
			case NetCmdType.SUB_C_INCOME_REPORT:
				FryAward(pack.ToObj<SC_GR_FryAward>());
				break;
		}
	}

	private void OnEventHandle(GameEvent event_type, object obj)
	{
		switch (event_type)
		{
			case GameEvent.Hall_UserInfoChange:
				UpdateUserInfo();
				break;
			case GameEvent.UserLvInfoChange:
				UpdateUserLvInfo();
				break;
			case GameEvent.YYC_LvChange:
				UpdateFishPoolLvInfo();
				break;
			case GameEvent.YYC_FryChange:
				// The fish manager is refreshed first so that RefershFryInfo syncs the overlays
				// against the updated dic_fish.
				YYCFishManager.RefershFry();
				RefershFryInfo();
				break;
			case GameEvent.UserLeaveTable:
				// Only the local player's own leave closes the connection and returns to the hall;
				// this is how the stand-up request sent by btn_back completes.
				if(obj == RoleManager.Self)
				{
					NetClient.CloseConnect();
					GameSceneManager.BackToHall(GameEnum.All, null);
				}
				break;
		}
	}

	public override void OnNodeLoad()
	{
		if(!GameConfig.IsUI720)
		{
			// Without the 720 layout the whole layer is enlarged by 1.5.
			this.mTf.localScale = Vector3.one * 1.5f;
		}
		
		NetEventManager.RegisterEvent(NetCmdType.SUB_GR_PROPERTY_EFFECT, OnNetHandle);
		NetEventManager.RegisterEvent(NetCmdType.SUB_C_MONTH_CARD_AWARD, OnNetHandle);
		NetEventManager.RegisterEvent(NetCmdType.SUB_C_INCOME_REPORT, OnNetHandle);
		EventManager.RegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
		EventManager.RegisterEvent(GameEvent.UserLvInfoChange, OnEventHandle);
		EventManager.RegisterEvent(GameEvent.YYC_LvChange, OnEventHandle);
		EventManager.RegisterEvent(GameEvent.YYC_FryChange, OnEventHandle);
		EventManager.RegisterEvent(GameEvent.UserLeaveTable, OnEventHandle);
		
		// The background is detached from the UI hierarchy, placed at z 2000, and stretched
		// horizontally by the aspect factor; because it no longer belongs to this layer, OnExit
		// destroys it explicitly.
		mTfGameSceneBG.SetParent(null);
		mTfGameSceneBG.localPosition = new Vector3(0, 0, 2000);
		mTfGameSceneBG.localScale = new Vector3(Resolution.AdaptAspect, 1, 1);
		
		// Random.Range with int bounds excludes the upper bound, so any index from 0 to Length-1
		// can be chosen; MainBgm must not be empty.
		AudioManager.PlayMusic(GameEnum.YYC, YYCDataManager.mAudio.MainBgm[UnityEngine.Random.Range(0,YYCDataManager.mAudio.MainBgm.Length)],1f);
		
		// The stored flag makes the help screen open only on the first entry on this device.
		if(PlayerPrefs.GetInt("yyc_help_frist", 0) == 0)//第一次进入游戏，显示操作帮助
		{
			PlayerPrefs.SetInt("yyc_help_frist", 1);
			PlayerPrefs.Save();
			UI.EnterUI<UI_YYC_Help>(GameEnum.YYC);
		}
	}
	
	public override void OnEnter()
	{
		OtherManager.IsShowTipYYC = false;
		// Pending collected gold or tickets open the collection panel as soon as the hall is
		// entered.
		if(YYCGameManager.CollectScore > 0 || YYCGameManager.CollectTicket > 0)
		{
			UI.EnterUI<UI_YYC_GetGold>(GameEnum.YYC).InitData();
		}
	}
	
	/// <summary>
	/// The unregistrations mirror every registration made in OnNodeLoad; a handler left registered
	/// would still be called after this layer has exited.
	/// </summary>
	public override void OnExit()
	{
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_PROPERTY_EFFECT, OnNetHandle);
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_C_MONTH_CARD_AWARD, OnNetHandle);
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_C_INCOME_REPORT, OnNetHandle);
		EventManager.UnRegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
		EventManager.UnRegisterEvent(GameEvent.UserLvInfoChange, OnEventHandle);
		EventManager.UnRegisterEvent(GameEvent.YYC_LvChange, OnEventHandle);
		EventManager.UnRegisterEvent(GameEvent.YYC_FryChange, OnEventHandle);
		EventManager.UnRegisterEvent(GameEvent.UserLeaveTable, OnEventHandle);
		
		if(null != mTfGameSceneBG)
		{
			UnityEngine.Object.Destroy(mTfGameSceneBG.gameObject);
			mTfGameSceneBG = null;
		}
		AudioManager.StopMusic();
	}

	private bool mIsShowMenu = true;
	/// <summary>
	/// Showing turns the toggle arrow 180 degrees and tweens the menu to x = -10; hiding tweens it
	/// to x = 800. Both tweens take 0.3s, and mIsShowMenu records the side so btn_show_menu can
	/// toggle it.
	/// </summary>
	private void ShowMenu(bool is_show)
	{
		mIsShowMenu = is_show;
		if(is_show)
		{
			mBtnShowMenu.transform.localEulerAngles = new Vector3(0,0,180);
			TweenPosition.Begin(mTfMenu.gameObject,0.3f,new Vector3(-10,-290));
		}
		else
		{
			mBtnShowMenu.transform.localEulerAngles = new Vector3(0,0,0);
			TweenPosition.Begin(mTfMenu.gameObject,0.3f,new Vector3(800,-290));
		}
	}

	public override void OnButtonClick(GameObject obj)
	{
		// Buttons are dispatched by GameObject name, so these strings must match the node names in
		// the layout.
		switch (obj.name)
		{
			case "btn_back":
				// Offline, the hall is left at once; online, a forced stand-up is sent and the
				// hall is left when the UserLeaveTable event for the local player arrives.
				if(!NetClient.IsConnected)
				{
					GameSceneManager.BackToHall(GameEnum.All, null);
				}
				else
				{
					NetClient.Send(NetCmdType.SUB_GR_USER_STANDUP,new CS_UserStandUp()
					               {
						ForceLeave = 1,
						TableID = RoleManager.Self.TableID,
						ChairID = RoleManager.Self.ChairSeat
					});
				}
				break;
			case "btn_monthcard":
				// An unexpired month card opens the award panel; otherwise pay item 6 opens the
				// purchase panel, and nothing opens if that item is not found.
				if(YYCGameManager.MonthCardEndTime > TimeManager.LocalTime)
				{
					UI.EnterUI<UI_YYC_MonthCardAward>(GameEnum.YYC).InitData();
				}
				else
				{
					PayItem vo = ShopManager.GetPayItem(6);
					if(vo != null)
						UI.EnterUI<UI_YYC_MonthCard>(GameEnum.YYC).InitData(vo);
				}
				break;
			case "btn_add_gold":
				UI.EnterUI<UI_shop_new>(GameEnum.All).InitData(true);
				break;
			case "btn_ticket_info":
				UI.EnterUI<UI_Ex_Phonefee>(GameEnum.All).InitData();
				break;
			case "btn_tujian":
				UI.EnterUI<UI_YYC_TuJian>(GameEnum.YYC).InitData();
				break;
			case "btn_bag":
				UI.EnterUI<UI_YYC_Bag>(GameEnum.YYC).InitData();
				break;
			case "btn_fishpool":
				UI.EnterUI<UI_YYC_FishPool>(GameEnum.YYC).InitData();
				break;
			case "btn_pigbaby":
				UI.EnterUI<UI_YYC_GetGold>(GameEnum.YYC).InitData();
				break;
			case "btn_report":
				UI.EnterUI<UI_YYC_GainReport>(GameEnum.YYC);
				break;
			case "btn_show_menu":
				ShowMenu(!mIsShowMenu);
				break;
			case "btn_peiyu":
				UI.EnterUI<UI_YYC_Produce>(GameEnum.YYC).InitData();
				break;
			case "btn_hecheng":
				UI.EnterUI<UI_YYC_Compose>(GameEnum.YYC).InitData();
				break;
			case "btn_rank":
				// Intentionally does nothing; its node is hidden in OnNodeAsset.
				break;
			case "btn_rule":
				UI.EnterUI<UI_YYC_Help>(GameEnum.YYC);
				break;
		}
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
			case "texture_player":
				mTexturePlayer = tf.GetComponent<UITexture>();
				break;
			case "spr_frame":
				mSprFrame = tf.GetComponent<UISprite>();
				break;
			case "lb_vip":
				mLbVip = tf.GetComponent<UILabel>();
				break;
			case "spr_member":
				mSprMember = tf.GetComponent<UISprite>();
				break;
			case "lb_lv":
				mLbLv = tf.GetComponent<UILabel>();
				break;
			case "spr_exp":
				mSprExp = tf.GetComponent<UISprite>();
				break;
			case "lb_nick":
				mLbNickName = tf.GetComponent<UILabel>();
				break;
			case "lb_id":
				mLbGameID = tf.GetComponent<UILabel>();
				break;
			case "item_exp_icon":
				mTfIconExp = tf;
				break;
			case "lb_fishpool_lv":
				mLbFishPoolLv = tf.GetComponent<UILabel>();
				break;
			case "lb_fishpool_exp":
				mLbFishPoolExp = tf.GetComponent<UILabel>();
				break;
			case "bar_fishpool_exp":
				mBarFishPoolExp = tf.GetComponent<UISlider>();
				break;
			case "spr_icon_gold":
				mSprIconGold = tf.GetComponent<UISprite>();
				break;
			case "lb_gold":
				mLbGold = tf.GetComponent<UILabel>();
				break;
			case "lb_ticket":
				mLbTicket = tf.GetComponent<UILabel>();
				break;
			case "btn_show_menu":
				mBtnShowMenu = tf.gameObject;
				break;
			case "menubg":
				mTfMenu = tf;
				break;
			case "game_scene_bg":
				mTfGameSceneBG = tf;
				break;
			case "panel_eff":
				mTfEffContent = tf;
				break;
			case "item_fishstate":
				// The overlay, feed-popup and number-popup templates are hidden after binding, so
				// only their instantiated copies are ever visible.
				item_fishstate = this.BindItem<Item_FishState>(tf);
				item_fishstate.mObj.SetActive(false);
				break;
			case "anim_baoshidu":
				mAnimBaoShiDu = tf.GetComponent<Animator>();
				tf.gameObject.SetActive(false);
				break;
			case "anim_number":
				mAnimNum = tf.GetComponent<Animator>();
				tf.gameObject.SetActive(false);
				break;
			case "item_fishtalk":
				tf.gameObject.SetActive(false);
				break;
			case "btn_pigbaby":
				mBtnPigBaby = tf.gameObject;
				break;
			case "btn_rank":
				tf.gameObject.SetActive(false);//暂时不做排行榜
				break;
		}
	}

	/// <summary>
	/// Screen-space overlay for one fish: it shows a state icon and an optional info panel with
	/// production time and hunger, and it sends the matching request when clicked.
	/// </summary>
	public class Item_FishState : UIItem
	{
		public UISprite mSprIcon;
		public GameObject mEffWeiYang;
		public GameObject mEffShouHuo;
		public GameObject mObjProInfo;
		public UIProgressBar mBarAward;
		public UILabel mLbTime;
		public UIProgressBar mBarJiE;
		public UILabel mLbJiE;
		public UISprite mSprGold;
		public UISprite mSprBox;
		public UILabel mLbName;

		public YYCFish mFish;
		public YYCFryInfo.Enum_FishState mState;
		
		/// <summary>
		/// Set to 3s after a collect hint is sent; while positive, Update skips state checks and
		/// timer refreshes.
		/// </summary>
		private float mWaitTime = 0;//唯一点击间隔
		/// <summary>
		/// In Happy state a negative value counts up toward the next icon action, and a value from
		/// 0 to 5 is how long the icon has been shown.
		/// </summary>
		private float mStateTime = 0;//状态维持时间，小于0表示是否需要动作，大于零，状态持续了多久

		public void InitData(YYCFish fish)
		{
			mFish = fish;
			SetState(mFish.mFryInfo.CurState);
			RefershPos();
			// Type 1 shows the gold sprite and any other type shows the box sprite.
			if(mFish.mFryInfo.vo_fry.Type == 1)
			{
				mSprGold.alpha = 1;
				mSprBox.alpha = 0;
			}
			else
			{
				mSprGold.alpha = 0;
				mSprBox.alpha = 1;
			}
			mLbName.text = StringTable.GetString(mFish.mFryInfo.vo_fry.Name);
		}
		
		/// <summary>
		/// Shows the icon at once without a tween and resets mStateTime, so a Happy fish keeps its
		/// icon visible for a fresh 5s.
		/// </summary>
		public void ClickFish()
		{
			ShowProInfo();
			ShowAnim(true, false);
			mStateTime = 0;
		}
		
		public void ShowProInfo()
		{
			RefershTime();
			RefershJiE();
			mObjProInfo.SetActive(true);
		}

		public void HideProInfo()
		{
			if (mObjProInfo.activeSelf)
			{
				mObjProInfo.SetActive(false);
			}
		}

		/// <summary>
		/// 检查鱼的状态（只检查会动态改变的状态）
		/// </summary>
		public void CheckState()
		{
			YYCFryInfo.Enum_FishState state = mFish.mFryInfo.CurState;
			if (mState != state)
			{
				SetState(state);
				if (mObjProInfo.activeSelf == true)
				{
					RefershJiE();
				}
			}
		}
		
		public void RefershJiE()
		{
			// Label and bar use Healthy against MaxHunger, e.g. 30 of 60 shows "30/60" and a bar
			// of 0.5.
			mLbJiE.text = string.Format("{0}/{1}",mFish.mFryInfo.msg_fry.Healthy,mFish.mFryInfo.vo_fry.MaxHunger);
			mBarJiE.value = mFish.mFryInfo.msg_fry.Healthy * 1.0f / mFish.mFryInfo.vo_fry.MaxHunger;
		}
		
		public void RefershTime()
		{
			// Returns before the bar is touched, so a Bad fish keeps its last production progress.
			if (mState == YYCFryInfo.Enum_FishState.Bad)
			{
				mLbTime.text = "停止生产";
				return;
			}
			else if(mState == YYCFryInfo.Enum_FishState.Gold || mState == YYCFryInfo.Enum_FishState.Box)
			{
				mLbTime.text = "可领取";
			}
			else
			{
				int diff = mFish.mFryInfo.GetAwardTime;
				if (diff >= 0)
				{
					// Three hours or more show hours and minutes, e.g. 3725s gives "1时02分"; less
					// shows minutes and seconds, e.g. 125s gives "02分05秒".
					if(diff >= 3600)//一个小时
					{
						mLbTime.text = string.Format("{0}时{1:00}分",diff/3600,(diff/60)%60);
					}
					else
					{
						mLbTime.text = string.Format("{0:00}分{1:00}秒",diff/60,diff%60);
					}
					// Progress is the elapsed fraction of the production cooldown, e.g. 150s
					// remaining of a 600s GainCD gives 0.75.
					mBarAward.value = 1 - ((float)diff / (float)mFish.mFryInfo.vo_fry.GainCD);
				}
				else
				{
					// A negative remaining time means production has finished, so the state is
					// rechecked to switch to the ready icon.
					CheckState();
					mLbTime.text = "可领取";
				}
			}
		}

		private void ShowAnim(bool is_show, bool is_anim)
		{
			if (is_anim)
			{
				if (is_show)
				{
					TweenAlpha.Begin(mSprIcon.gameObject, 0.2f, 1);
				}
				else
				{
					TweenAlpha.Begin(mSprIcon.gameObject, 0.2f, 0);
				}
			}
			else
			{
				// Disabling any running alpha tween keeps it from overwriting the alpha set
				// directly below.
				TweenAlpha ta = mSprIcon.GetComponent<TweenAlpha>();
				if (ta != null)
				{
					ta.enabled = false;
				}
				mSprIcon.alpha = is_show? 1 : 0;
			}
		}

		private float __time;
		void Update()
		{
			// Happy icon cycle: when the countdown crosses zero there is a 50% chance of a bubble,
			// otherwise the icon fades in; after 5s shown it fades out and a new negative
			// countdown starts.
			if (mState == YYCFryInfo.Enum_FishState.Happy)
			{
				if (mStateTime < 0)//小于零，不处于状态时
				{
					mStateTime += Time.deltaTime;
					if(mStateTime >= 0)//时间到了，做状态动作
					{
						if(UnityEngine.Random.Range(0,100) < 50)
						{
							YYCBubbleManager.ShowBubble(this.mFish);
						}
						else
						{
							ShowAnim(true, true);
						}
					}
				}
				else if(mStateTime < 5)//小于5s，下一个动作是5s后结束动作
				{
					this.mStateTime += Time.deltaTime;
					if(mStateTime >= 5)//5s到了，做不处于状态动作
					{
						ShowAnim(false, true);
						mStateTime = UnityEngine.Random.Range(-5f,-10f);//重新设置，进入不处于状态倒计时
					}
				}
				else//显示时间已到，不应该有大于5时的显示
				{
					this.mStateTime += Time.deltaTime;
				}
			}
			// __time only accumulates while no wait is pending and the panel is open; the while
			// loop refreshes once per whole elapsed second, so a long frame still advances the
			// countdown correctly.
			if(mWaitTime > 0)
			{
				mWaitTime -= Time.deltaTime;
			}
			else
			{
				// Only Happy and Normal fish are polled for change here; other states change
				// through RefershFryInfo or RefershTime.
				if (mState == YYCFryInfo.Enum_FishState.Happy || mState == YYCFryInfo.Enum_FishState.Normal)
				{
					CheckState();
				}
				if (mObjProInfo.activeSelf == true)
				{
					__time += Time.deltaTime;
					while(__time >= 1.0f)
					{
						__time -= 1.0f;
						RefershTime();
					}
				}
			}
		}

		/// <summary>
		/// Position is updated in LateUpdate so it uses the fish's position after this frame's
		/// movement.
		/// </summary>
		void LateUpdate()
		{
			RefershPos();
		}

		public void RefershPos()
		{
			if (mFish == null)
			{
				return;
			}
			// The fish position is projected to viewport coordinates with the scene camera, then
			// mapped back to world space with the UI camera, so the overlay sits over the fish.
			Vector3 wp = mFish.mTrans.position;
			Vector2 sp = Utility.MainCam.WorldToViewportPoint(wp);
			mTf.position = UICamera.mainCamera.ViewportToWorldPoint(sp);
		}

		public void SetState(YYCFryInfo.Enum_FishState state)
		{
			// When the collect store is not full, a collect hint is sent, a 3s wait starts, and
			// the fish's healthy state is shown instead of the ready icon; when it is full, the
			// gold or box icon stays so the player can collect by hand.
			if (state == YYCFryInfo.Enum_FishState.Gold || state == YYCFryInfo.Enum_FishState.Box)
			{
				if (!YYCGameManager.CheckCollectFull())
				{
					NetClient.Send(NetCmdType.SUB_C_OPERATE_FRY, new CS_GR_OperateFry()
					               {
						UniqueCode = mFish.mFryInfo.msg_fry.UniqueCode,
						OperType = (byte)YYCPb.EM_FryOperType.OFO_CollectHint,
					});
					mWaitTime = 3f;
					state = mFish.mFryInfo.HealthyState;
				}
			}
			mState = state;
			switch (mState)
			{
				case YYCFryInfo.Enum_FishState.Gold://金币
					mSprIcon.spriteName = "item_gold";
					break;
				case YYCFryInfo.Enum_FishState.Box://宝箱
					mSprIcon.spriteName = "item_treasurebox";
					break;
				case YYCFryInfo.Enum_FishState.Happy://开心
					mSprIcon.spriteName = "item_happy";
					break;
				case YYCFryInfo.Enum_FishState.Normal://正常
					mSprIcon.spriteName = "item_fishfood";
					break;
				case YYCFryInfo.Enum_FishState.Bad://停统
					mSprIcon.spriteName = "item_fishfood";
					break;
			}
			// Every state change shows the icon immediately and restarts the Happy cycle at 0, so
			// the new icon stays visible for 5s.
			this.ShowAnim(true, false);
			mStateTime = 0;
			mSprIcon.MakePixelPerfect();
		}

		private void WeiYang()
		{
			// A request is sent only if the player holds at least one feed item; otherwise only a
			// hint message is shown.
			if (ItemManager.GetItemCount(YYCGameConfig.Item_FeedID) > 0)//有道具
			{
				NetClient.Send(NetCmdType.SUB_C_OPERATE_FRY, new CS_GR_OperateFry()
				               {
					UniqueCode = mFish.mFryInfo.msg_fry.UniqueCode,
					OperType = (byte)YYCPb.EM_FryOperType.OFO_WeiYang,
				});
				AudioManager.PlayAudio(GameEnum.YYC, YYCDataManager.mAudio.Feed, false, 1);
				if (!mEffWeiYang.activeSelf)
				{
					mEffWeiYang.SetActive(true);
				}
				
				// The effect object is activated before PlayPS is called on it.
				GameUtils.PlayPS(mEffWeiYang);
			}
			else//道具不足
			{
				Tools.MessageHint("饲料不足！");
			}
		}

		private void GetGold()
		{
			// Gold and box collection both send the chase operation; the reply handled in
			// OperateFry then speeds up the fish. The two differ only in their sound.
			NetClient.Send(NetCmdType.SUB_C_OPERATE_FRY, new CS_GR_OperateFry()
			               {
				UniqueCode = mFish.mFryInfo.msg_fry.UniqueCode,
				OperType = (byte)YYCPb.EM_FryOperType.OFO_Chasing,
			});
			if(!mEffShouHuo.activeSelf)
			{
				mEffShouHuo.SetActive(true);
			}
			GameUtils.PlayPS(mEffShouHuo);//捡金币
			AudioManager.PlayAudio(GameEnum.YYC, YYCDataManager.mAudio.PickGold, false, 1);
		}

		private void GetBox()
		{
			NetClient.Send(NetCmdType.SUB_C_OPERATE_FRY, new CS_GR_OperateFry()
			               {
				UniqueCode = mFish.mFryInfo.msg_fry.UniqueCode,
				OperType = (byte)YYCPb.EM_FryOperType.OFO_Chasing,
			});
			if(!mEffShouHuo.activeSelf)
			{
				mEffShouHuo.SetActive(true);
			}
			GameUtils.PlayPS(mEffShouHuo);//捡宝箱
			AudioManager.PlayAudio(GameEnum.YYC, YYCDataManager.mAudio.OpenChest, false, 1);
		}

		public override void OnButtonClick(GameObject obj)
		{
				switch (mState)
				{
					case YYCFryInfo.Enum_FishState.Gold://金币
						GetGold();
						break;
					case YYCFryInfo.Enum_FishState.Box://宝箱
						GetBox();
						break;
					case YYCFryInfo.Enum_FishState.Normal://正常
					case YYCFryInfo.Enum_FishState.Bad://停统
						WeiYang();
						break;
					case YYCFryInfo.Enum_FishState.Happy://开心
						// A Happy click sends no request; it changes the fish's speed modifiers
						// locally and turns it to face Vector3.back.
						mFish.ClearSpd();
						mFish.AddSpd(2,0);
						mFish.AddSpd(3,2);//跟风加速
						mFish.AddSpd(2,1);//游走加速
						mFish.LookRotation(Vector3.back);
						break;
			}
		}

		public override void OnNodeAsset(string name, Transform tf)
		{
			switch (name)
			{
				// The effects and the info panel start hidden and are shown only by feeding,
				// collecting or clicking the fish.
				case "item_spr_icon":
					mSprIcon = tf.GetComponent<UISprite>();
					break;
				case "eff_weiyang":
					mEffWeiYang = tf.gameObject;
					mEffWeiYang.SetActive(false);
					break;
				case "eff_shouhuo":
					mEffShouHuo = tf.gameObject;
					mEffShouHuo.SetActive(false);
					break;
				case "item_progress":
					mObjProInfo = tf.gameObject;
					mObjProInfo.SetActive(false);
					break;
				case "item_spr_bar":
					mBarAward = tf.GetComponent<UIProgressBar>();
					break;
				case "item_lb_time":
					mLbTime = tf.GetComponent<UILabel>();
					break;
				case "item_bar_jie":
					mBarJiE = tf.GetComponent<UIProgressBar>();
					break;
				case "item_lb_jie":
					mLbJiE = tf.GetComponent<UILabel>();
					break;
				case "item_spr_gold":
					mSprGold = tf.GetComponent<UISprite>();
					break;
				case "item_spr_box":
					mSprBox = tf.GetComponent<UISprite>();
					break;
				case "item_lb_name":
					mLbName = tf.GetComponent<UILabel>();
					break;
			}
		}
	}
}
