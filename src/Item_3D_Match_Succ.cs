/*
 * Shown once a match is found: a 60-second countdown and up to two player cards. Each Item_Role
 * card shows a player and that player's loading progress. The local player's card reports its own
 * progress to the server. Other cards ease toward progress values received through
 * SUB_GR_LOADPROCINFO. When the countdown reaches zero, the panel hides and FishNetAPI
 * disconnects.
 */
using UnityEngine;
public class Item_3D_Match_Succ : UIItem
{
	public UILabel mLbDownCount;
	int mDownCount;
	float _time;
	public Item_Role[] item_role = new Item_Role[2];

	void Update()
	{
		if(mDownCount > 0)
		{
			// Subtracting one second instead of resetting keeps the leftover fraction, so the
			// ticks stay on whole seconds; at most one tick happens per frame.
			_time += Time.deltaTime;
			if(_time >= 1)
			{
				_time--;
				SetDownCount(mDownCount - 1);
				if(mDownCount <= 0)
				{
					Hide();
					SingleTon<FishNetAPI>.Instance.Disconnect();
				}
			}
		}
	}

	void SetDownCount(int downcount)
	{
		mDownCount = downcount;
		// Mathf.Max keeps the label at 0 or more even if a negative count is stored.
		mLbDownCount.text = string.Format("（[ffed29]{0}[-]）", Mathf.Max(0, downcount));
	}
	public void Show(CMD_GR_S_MatchSucc cmd)
	{
		gameObject.SetActive(true);
		SetDownCount(60);
		int index = 0;
		// Only non-null entries with a UserID above 0 take a card, filled in order and stopping
		// once both cards are used. Cards not filled here keep whatever data they had before.
		foreach(var item in cmd.MatchSucc)
		{
			if(null != item)
			{
				if(item.UserID > 0)
				{
					item_role[index].InitData(item);
					index++;
					if(index >= item_role.Length)
					{
						break;
					}
				}
			}
		}
		AudioManager.PlayAudio(GameEnum.Fish_3D, SingleTon<FishConfig>.Instance.AudioConf.match2find);
	}
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public override void OnButtonClick(GameObject obj)
	{
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch(name)
		{
		case "item_user1":
			item_role[0] = BindItem<Item_Role>(tf.gameObject);
			break;
		case "item_user2":
			item_role[1] = BindItem<Item_Role>(tf.gameObject);
			break;
		case "item_lb_downcount":
			mLbDownCount = tf.GetComponent<UILabel>();
			break;
		}
	}

	/// <summary>
	/// One player card. As ILoading it exposes SetProgress and IsFinish. Progress is kept in mPro,
	/// and mTargetPro is the value the card eases toward.
	/// </summary>
	public class Item_Role : UIItem, ILoading
	{
		public UILabel mLbName;
		public UILabel mLbShengLv;
		public UITexture mTextureIcon;
		public UISprite mSprFrame;
		public UILabel mLbVip;
		public UISprite mSprMember;
		public UILabel mLbLv;
		public UISlider mProLoading;
		public UILabel mLbLoading;

		public tagMatchSucc msg_info;

		public void InitData(tagMatchSucc info)
		{
			msg_info = info;
			// FindPlayer may return null, and then the frame, VIP, member and level fall back to
			// 0.
			PlayerInfo player = RoleInfoModel.FindPlayer(info.UserID);
			UserManager.SetPlayerIcon(mTextureIcon, info.FaceID);
			UserManager.SetIconFrame(mSprFrame, player == null ? 0 : (int)player.Vip);
			mLbName.text = info.NickName;
			// The win rate is WinCount * 100 / PlayCount, e.g. 3 of 4 gives 75%; a PlayCount of 0
			// is handled separately so no division by zero happens.
			if(info.PlayCount > 0)
			{
				mLbShengLv.text = string.Format("近期胜率：[ffe400]{0}%", info.WinCount * 100f / info.PlayCount);
			}
			else
			{
				mLbShengLv.text = "近期胜率：[ffe400]0%";
			}
			UserManager.SetVIP(mLbVip, player == null ? 0 : (int)player.Vip);
			UserManager.SetMember(mSprMember, null, player == null ? 0 : player.MemberOrder);
			mLbLv.text = string.Format("{0}级", player == null ? 0 : player.UserLv);
			SetProgress(0);
			// Only the local player's card is handed to MatchManager.EnterMulMatch as the loading
			// target.
			if(msg_info.UserID == UserManager.UserID)
			{
				MatchManager.EnterMulMatch(this);
			}
		}

		float mPro;
		float mTargetPro;
		/// <summary>
		/// _time is shared by two jobs: it is the send interval for the local card and the easing
		/// clock for the other cards.
		/// </summary>
		float _time;

		public bool IsFinish()
		{
			return mPro >= 1;
		}
		public void SetProgress(float pro)
		{
			mPro = pro;
			mProLoading.value = pro;
			mLbLoading.text = string.Format("{0}%", (int)(pro * 100));
		}
		public void Close()
		{
		}
		void SetTargetPro(float pro)
		{
			_time = 0;
			mTargetPro = pro;
		}
		void Update()
		{
			// A slot that no user filled has nothing to load.
			if(msg_info == null)
			{
				return;
			}
			// Every time more than 0.3 s has passed, the local card sends its progress as a whole
			// percent (e.g. 0.42 sends 42), until it reaches 1.
			if(msg_info.UserID == UserManager.UserID)
			{
				if(mPro < 1)
				{
					_time += Time.deltaTime;
					if(_time > 0.3f)
					{
						_time = 0;
						SingleTon<NetServices>.Instance.Send(NetCmdType.SUB_GR_LOADPROC, new CMD_GR_C_MatchLoadProc()
						{
							Process = (byte)(mPro * 100),
						});
					}
				}
			}
			else if(mTargetPro > mPro)
			{
				// Lerp with factor deltaTime / (0.35 - _time) lands on the target about 0.35 s
				// after SetTargetPro reset _time. For example, at _time 0 with a 0.035 s frame,
				// the card closes 10% of the gap. After that it snaps to the target.
				if(_time >= 0.35f)
				{
					SetProgress(mTargetPro);
				}
				else
				{
					SetProgress(Mathf.Lerp(mPro, mTargetPro, Time.deltaTime / (0.35f - _time)));
					_time += Time.deltaTime;
				}
			}
		}

		void OnNetHandle(NetCmdType type, NetCmdPack pack)
		{
			switch(type)
			{
			case NetCmdType.SUB_GR_LOADPROCINFO:
				CMD_GR_S_MatchLoadProcInfo cmd = pack.ToObj<CMD_GR_S_MatchLoadProcInfo>();
				// Every card receives every progress message, so each one keeps only the messages
				// for its own user.
				if(msg_info != null && cmd.UserID == msg_info.UserID)
				{
					// The server sends a percent, scaled here to 0..1; values not above the
					// current progress are dropped, so the bar never moves back.
					float pro = cmd.Process * 0.01f;
					if(pro > mPro)
					{
						SetTargetPro(pro);
					}
				}
				break;
			}
		}

		void Awake()
		{
			// Registration in Awake is paired with removal in OnDestroy, so a destroyed card gets
			// no more messages.
			NetEventManager.RegisterEvent(NetCmdType.SUB_GR_LOADPROCINFO, OnNetHandle);
		}
		void OnDestroy()
		{
			NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_LOADPROCINFO, OnNetHandle);
		}

		public override void OnButtonClick(GameObject obj)
		{
		}
		public override void OnNodeAsset(string name, Transform tf)
		{
			switch(name)
			{
			case "item_lb_name":
				mLbName = tf.GetComponent<UILabel>();
				break;
			case "item_lb_shenglv":
				mLbShengLv = tf.GetComponent<UILabel>();
				break;
			case "item_texture_icon":
				mTextureIcon = tf.GetComponent<UITexture>();
				break;
			case "item_lb_vip":
				mLbVip = tf.GetComponent<UILabel>();
				break;
			case "item_spr_vip":
				mSprMember = tf.GetComponent<UISprite>();
				break;
			case "item_lb_lv":
				mLbLv = tf.GetComponent<UILabel>();
				break;
			case "item_pro_loading":
				mProLoading = tf.GetComponent<UISlider>();
				break;
			case "item_lb_pro":
				mLbLoading = tf.GetComponent<UILabel>();
				break;
			case "item_spr_frame":
				mSprFrame = tf.GetComponent<UISprite>();
				break;
			default:
				break;
			}
		}
	}
}
