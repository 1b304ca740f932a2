/*
 * Lets the player gift a bag item to another player using two server round trips. FindUser looks
 * up a game ID, and OnNetHandle stores the player found and switches the search panel. StartSend
 * then asks for confirmation before sending the gift. mSendGameID links the steps: sending is
 * refused until a lookup has succeeded. Handlers are registered in OnNodeLoad and removed in
 * OnExit, and a successful gift closes the window.
 */
using LuaInterface;
using UnityEngine;

public class UI_Cardgift : UILayer
{
	public UISprite mSprItemIcon;

	public UILabel mLbItemName;

	public UILabel mLbItemCount;

	public UILabel mLbCount;

	public UIInput mInputGameID;

	public GameObject mObjTipSearch;

	public GameObject mObjTipPlayer;

	public GameObject mObjTipNon;

	public UITexture mTexturePlayer;

	public UISprite mSprFrame;

	public UILabel mLbVIP;

	public UILabel mLbLv;

	public UISprite mSprMember;

	public UILabel mLbNickname;

	public UILabel mLbGameID;

	public UILabel mLbSearchTip;

	/// <summary>
	/// The item being gifted. InitData sets it, and it must run before any button that reads it.
	/// </summary>
	public BagItemInfo mItemInfo;

	public int mMaxCount;

	public int mCount;

	public uint mSendGameID;

	public string mSendNickname;

	public void InitData(BagItemInfo info)
	{
		this.mItemInfo = info;
		this.mSprItemIcon.spriteName = this.mItemInfo.item.ItemIcon;
		this.mLbItemName.text = string.Format("道具名称：{0}", StringTable.GetString(this.mItemInfo.item.ItemName));
		this.mLbItemCount.text = this.mItemInfo.number.ToString();
		int num = (int)this.mItemInfo.item.SaleNum;
		// The cap is the smaller of the owned count and SaleNum. Example: owning 5 with SaleNum 3
		// gives a maximum of 3, so pressing plus at 3 stays at 3.
		this.mMaxCount = Mathf.Min((int)this.mItemInfo.number, num);
		this.SetCount(1);
		this.SetState(0);
	}

	/// <summary>
	/// Clamps the requested count and refreshes the label. The minus, plus and most buttons all go
	/// through here, so the label always matches mCount.
	/// </summary>
	public void SetCount(int count)
	{
		if (count < 1)
		{
			this.mCount = 1;
		}
		else if (count > this.mMaxCount)
		{
			this.mCount = this.mMaxCount;
		}
		else
		{
			this.mCount = count;
		}
		this.mLbCount.text = this.mCount.ToString();
	}

	/// <summary>
	/// 0 shows the search prompt, 1 the found-player card and 2 the not-found tip. Any other value
	/// hides all three.
	/// </summary>
	public void SetState(int state)
	{
		this.mObjTipSearch.SetActive(state == 0);
		this.mObjTipPlayer.SetActive(state == 1);
		this.mObjTipNon.SetActive(state == 2);
	}

	private void OnNetHandle(NetCmdType type, NetCmdPack pack)
	{
		switch (type)
		{
		case NetCmdType.SUB_GP_QUERY_USER_INFO:
		{
			Tools.HideLoad();
			CMD_GP_UserRet cMD_GP_UserRet = pack.ToObj<CMD_GP_UserRet>();
			// A zero ResultCode means the user exists. The reply fills the recipient fields that
			// StartSend later reads.
			if (cMD_GP_UserRet.ResultCode == 0)
			{
				this.mSendGameID = cMD_GP_UserRet.GameID;
				this.mSendNickname = cMD_GP_UserRet.NickName;
				this.SetState(1);
				UserManager.SetPlayerIcon(this.mTexturePlayer, (ushort)cMD_GP_UserRet.FaceID);
				UserManager.SetIconFrame(this.mSprFrame, (int)cMD_GP_UserRet.VipLevel);
				UserManager.SetVIP(this.mLbVIP, (int)cMD_GP_UserRet.VipLevel);
				this.mLbLv.text = string.Format("{0}级", cMD_GP_UserRet.UserLevel);
				UserManager.SetMember(this.mSprMember, null, (int)cMD_GP_UserRet.MemberOrder);
				this.mLbNickname.text = cMD_GP_UserRet.NickName;
				this.mLbGameID.text = string.Format("ID:{0}", cMD_GP_UserRet.GameID);
			}
			else
			{
				// Clearing the recipient after a failed lookup stops a gift from going to a player
				// found earlier.
				this.mSendGameID = 0u;
				this.mSendNickname = null;
				this.SetState(2);
				this.mLbSearchTip.text = cMD_GP_UserRet.DescribeString;
			}
			break;
		}
		case NetCmdType.SUB_GP_GAME_ITEM_USE:
		{
			CMD_GP_GameItemUseRet cMD_GP_GameItemUseRet = pack.ToObj<CMD_GP_GameItemUseRet>();
			// Only a successful gift closes the window; on failure it stays open.
			if (cMD_GP_GameItemUseRet.ResultCode == 0)
			{
				this.Close();
			}
			break;
		}
		}
	}

	public override void OnNodeLoad()
	{
		GameConfig.UpdateScale(this.mTf);
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_USER_INFO, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_GAME_ITEM_USE, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
	}

	public override void OnEnter()
	{
	}

	public override void OnExit()
	{
		// Delegates built from the same method and instance compare equal, so these new instances
		// match the ones registered in OnNodeLoad.
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_USER_INFO, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_GAME_ITEM_USE, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
	}

	private void FindUser()
	{
		string value = this.mInputGameID.value;
		uint gameID = 0u;
		// Empty text, or anything that does not parse as an unsigned 32-bit number, is rejected
		// before any request is sent.
		if (string.IsNullOrEmpty(value) || !uint.TryParse(value, out gameID))
		{
			Tools.MessageHint("请输入正确的游戏ID");
			return;
		}
		if (gameID == UserManager.GameID)
		{
			Tools.MessageHint("不能赠送给自己");
			return;
		}
		// The loader is hidden when the query reply reaches OnNetHandle.
		Tools.ShowLoad("查询中...", 5f);
		SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryUser>(NetCmdType.SUB_GP_QUERY_USER_INFO, new CMD_GP_QueryUser
		{
			UserID = UserManager.UserID,
			GameID = gameID,
			szMachineID = GameUtils.GetMachineID(),
			LogonCode = UserManager.LogonCode
		});
	}

	private void StartSend()
	{
		// Zero means no lookup has succeeded yet, or the last one failed.
		if (this.mSendGameID == 0u)
		{
			Tools.MessageHint("请先查询确认该玩家信息后再赠送");
			return;
		}
		Tools.MessageBox(string.Format(StringTable.GetString("Tip_171"), new object[]
		{
			StringTable.GetString(this.mItemInfo.item.ItemName),
			this.mCount,
			this.mSendNickname,
			this.mSendGameID
		}), delegate
		{
			// Runs only when the player confirms, and reads mCount and mSendGameID at that moment.
			Tools.ShowLoad("正在赠送...", 6f);
			// Para carries the recipient's game ID from the lookup. Buy in UI_Bagbuy sends the
			// same command with OperType 2 and Para 0.
			SingleTon<HttpServer>.Instance.Send<CMD_GP_GameItemUse>(NetCmdType.SUB_GP_GAME_ITEM_USE, new CMD_GP_GameItemUse
			{
				UserID = UserManager.UserID,
				OperType = 1,
				ItemID = this.mItemInfo.itemId,
				ItemNum = (uint)this.mCount,
				Para = this.mSendGameID,
				MachineID = GameUtils.GetMachineID(),
				LogonCode = UserManager.LogonCode
			});
		}, null);
	}

	public override void OnButtonClick(GameObject obj)
	{
		string name = obj.name;
		switch (name)
		{
		case "btn_close":
			this.Close();
			break;
		case "btn_minus":
			this.SetCount(this.mCount - 1);
			break;
		case "btn_plus":
			this.SetCount(this.mCount + 1);
			break;
		case "btn_most":
			this.SetCount(this.mMaxCount);
			break;
		case "btn_cheak":
			this.FindUser();
			break;
		case "btn_confirm":
			this.StartSend();
			break;
		}
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
		case "item_spr_item":
			this.mSprItemIcon = tf.GetComponent<UISprite>();
			break;
		case "item_lb_name":
			this.mLbItemName = tf.GetComponent<UILabel>();
			break;
		case "lb_item_num":
			this.mLbItemCount = tf.GetComponent<UILabel>();
			break;
		case "lb_count":
			this.mLbCount = tf.GetComponent<UILabel>();
			break;
		case "input_gameid":
			this.mInputGameID = tf.GetComponent<UIInput>();
			break;
		case "search_tip_search":
			this.mObjTipSearch = tf.gameObject;
			break;
		case "search_tip_player":
			this.mObjTipPlayer = tf.gameObject;
			break;
		case "search_tip_non":
			this.mObjTipNon = tf.gameObject;
			// The not-found node also carries the label that shows the server's reason.
			this.mLbSearchTip = tf.GetComponent<UILabel>();
			break;
		case "texture_player":
			this.mTexturePlayer = tf.GetComponent<UITexture>();
			break;
		case "spr_frame":
			this.mSprFrame = tf.GetComponent<UISprite>();
			break;
		case "lb_vip":
			this.mLbVIP = tf.GetComponent<UILabel>();
			break;
		case "lb_lv":
			this.mLbLv = tf.GetComponent<UILabel>();
			break;
		case "spr_member":
			this.mSprMember = tf.GetComponent<UISprite>();
			break;
		case "lb_name":
			this.mLbNickname = tf.GetComponent<UILabel>();
			break;
		case "lb_game_id":
			this.mLbGameID = tf.GetComponent<UILabel>();
			break;
		}
	}
}
