/*
 * Runs three screens: a match lobby with single and double tabs, a rank board with three tiers,
 * and a form that upgrades a tourist account, with a gift preview. Each layer binds its widgets by
 * node name in OnNodeAsset. Each registers its network and game-event handlers in OnNodeLoad and
 * removes the same handlers in OnExit. The lobby connects to a server found by sort id, asks for
 * the match list and best scores, and builds rows from the replies; while the double tab is open
 * it also polls wait counts every three seconds. The rank layer asks the HTTP server once for all
 * three tier lists and then switches which list is shown, while the upgrade form checks phone,
 * code and password before sending and saves the account when the reply reports success.
 */
using System.Collections.Generic;
using UnityEngine;
using ZXing;
using ZXing.QrCode;
using ServerMsgLib;

/// <summary>
/// Lobby layer where mCurIndex 0 means the single tab and 1 the double tab; the lists, button
/// states and requests below all follow that value.
/// </summary>
public class UI_3D_Match : UILayer
{
	//in file UI_3D_Match.cs
	public static int PreMenu = 0;
	/// <summary>
	/// Row spacing: InitMenu puts row i at y = -ItemHeight * i, so the third row (i = 2) sits at
	/// -220.
	/// </summary>
	private int ItemHeight = 110;
	public Item_3D_Match_Fail item_fail;
	public Item_3D_Match_Succ item_succ;
	public Item_3D_Match_Wait item_wait;

	public UILabel mLbGold;
	public GameObject mBtnSignleSelect;
	public GameObject mBtnSignle;
	public GameObject mBtnDoubleSelect;
	public GameObject mBtnDouble;
	public GameObject mItemSignle;
	public GameObject mItemDouble;
	public UIScrollView mScrollView;
	private int mCurIndex;
	/// <summary>
	/// Seconds left before the first list request; while it is above zero, SetMenu switches only
	/// the visuals and sends nothing.
	/// </summary>
	private float mDelay;

	public List<Item_3D_Match> mSignleList = new List<Item_3D_Match>();
	public List<Item_3D_Match> mDoubleList = new List<Item_3D_Match>();

	/// <summary>
	/// Collects frame time for the three-second wait poll; GetMatchList resets it when it sends its
	/// own wait request.
	/// </summary>
	private float __time;

	/// <summary>
	/// A positive delay shows a loading hint for up to six seconds and leaves the fetch to Update;
	/// a zero delay fetches at once inside SetMenu.
	/// </summary>
	public void InitData(float delay = 0f)
	{
		mDelay = delay;
		if (mDelay > 0)
		{
			Tools.ShowLoad("连接中...", 6.0f);
		}
		UpdateUserInfo();
		SetMenu(UI_3D_Match.PreMenu);
	}

	//计算加载的崔择时间

	private void Update()
	{
		// With a delay of 0.5 at 60 fps this takes about 30 frames. The frame where the remainder
		// is not above deltaTime clears the delay, hides loading and reruns SetMenu, which now
		// gets past its delay check and fetches.
		if (mDelay > 0)
		{
			if (mDelay > Time.deltaTime)
			{
				mDelay -= Time.deltaTime;
			}
			else
			{
				mDelay = 0;
				Tools.HideLoad();
				SetMenu(mCurIndex);
			}
		}
		// Only the double tab polls. It prefers the NetServices link, then NetClient, and with
		// neither it reconnects in wait-only mode, whose connect callback sends the wait request.
		if (mCurIndex == 1)
		{
			__time += Time.deltaTime;
			if (__time > 3.0f)
			{
				__time = 0;

				//拉取当前比赛状态
				if (SingleTon<NetServices>.Instance.IsConnected)
				{
					SingleTon<NetServices>.Instance.Send<CMD_GR_C_GetWaitNum>(NetCmdType.SUB_GR_GET_WAIT, new CMD_GR_C_GetWaitNum());
				}
				else if (NetClient.IsConnected)
				{
					NetClient.Send<CMD_GR_C_GetWaitNum>(NetCmdType.SUB_GR_GET_WAIT, new CMD_GR_C_GetWaitNum());
				}
				else
				{
					GetMatchList(141, OnTwoHandle, true);
				}
			}
		}
	}
	/// <summary>
	/// Destroys the tab's old rows first, so repeated replies never stack, then clones one row per
	/// entry from that tab's template. Each row gets the tab's server and stays hidden unless its
	/// tab is current. An empty array leaves the tab empty, so SetMenu fetches again the next time
	/// that tab opens.
	/// </summary>
	public void InitMenu(int index, tagMatchInfo[] infos)
	{
		List<Item_3D_Match> list;
		GameObject prefab;
		if (index == 0)
		{
			list = mSignleList;
			prefab = mItemSignle;
		}
		else
		{
			list = mDoubleList;
			prefab = mItemDouble;
		}
		foreach (Item_3D_Match item in list)
		{
			Destroy(item.gameObject);
		}
		list.Clear();

		Item_3D_Match item3d_match;
		tagGameServer server;
		if (index == 0)
		{
			server = MatchManager.GetServerByType(EnumGameMode.Mode_PK_Single);
		}
		else
		{
			server = MatchManager.GetServerByType(EnumGameMode.Mode_PK_Double);
		}
		for (int i = 0; i < infos.Length; i++)
		{
			item3d_match = AddItem<Item_3D_Match>(prefab, mScrollView.transform);
			item3d_match.InitData(infos[i], server);
			item3d_match.transform.localPosition = new Vector3(0, -ItemHeight * i);
			item3d_match.gameObject.SetActive(index == mCurIndex);
			list.Add(item3d_match);
		}
		mScrollView.ResetPosition();
	}

	//拉取列表
	private void GetMatchList(int sort_id,VoidCall<NetCmdPack> call,bool is_only_wait)
	{
		// Looks the server up by the fixed pair passed here; if none matches, nothing is sent and
		// the lists stay as they are.
		tagGameServer server = HallHandle.GetServerBySortID(5001,sort_id);
		if (server != null)
		{
			// Drops the previous NetClient connection first, so one lobby server is connected at a
			// time and its replies reach the handler passed as call.
			NetClient.CloseConnect();
			NetClient.Connect(server.ServerAddr, server.ServerPort, call, delegate {
				// Wait-only mode skips the list and best-score requests and is used when the rows
				// already exist.
				if (!is_only_wait)
				{
					NetClient.Send<CMD_GR_C_GetMatchList>(NetCmdType.SUB_C_GET_MATCH_LIST, new CMD_GR_C_GetMatchList()
					{
						UserID = UserManager.UserID
					});

					NetClient.Send<CMD_GR_C_GetBestScore>(NetCmdType.SUB_GR_GET_BEST_SCORE, new CMD_GR_C_GetBestScore() { ServerID = server.ServerID, UserID = UserManager.UserID });
				}
				// Wait counts are requested only for the double tab's sort id, since OnTwoHandle
				// is the lobby handler that reads them.
				if (sort_id == 141)
				{
					//拉取当前比赛状态
					__time = 0;
					NetClient.Send<CMD_GR_C_GetWaitNum>(NetCmdType.SUB_GR_GET_WAIT, new CMD_GR_C_GetWaitNum());
				}
			});
		}
	}
	/// <summary>
	/// Records the tab in PreMenu and shows that tab's rows and buttons, then fetches. The single
	/// tab fetches only while it is empty. The double tab reconnects on every switch: a full
	/// request when empty, wait-only otherwise.
	/// </summary>
	public void SetMenu(int index)
	{
		UI_3D_Match.PreMenu = index;
		mCurIndex = index;
		mBtnSignle.SetActive(index != 0);
		mBtnSignleSelect.SetActive(index == 0);
		mBtnDouble.SetActive(index != 1);
		mBtnDoubleSelect.SetActive(index == 1);

		foreach (Item_3D_Match item in mSignleList)
		{
			item.gameObject.SetActive(index == 0);
		}
		foreach (Item_3D_Match item in mDoubleList)
		{
			item.gameObject.SetActive(index == 1);
		}
		mScrollView.ResetPosition();

		//拉取当前场次轮次比赛状态
		if (mDelay > 0)  return;
		if (index == 0 && mSignleList.Count == 0)
		{
			GetMatchList(131, OnOneHandle, false);
		}
		if (index == 1)
		{
			if (mDoubleList.Count == 0)
			{
				GetMatchList(141, OnTwoHandle, false);
			}
			else
			{
				GetMatchList(141, OnTwoHandle, true);
			}
		}
	}
	public void UpdateUserInfo()
	{
		mLbGold.text = UserManager.UserGold.ToString();
	}

	//设置最佳成绩
	private void SetBestScore(List<Item_3D_Match> list,CMD_GR_S_BestScore cmd)
	{
		// Pairs rule ids with best scores by index across two parallel arrays; a repeated rule id
		// makes Dictionary.Add throw ArgumentException, and rows whose rule is absent get 0.
		Dictionary<uint, long> dic = new Dictionary<uint, long>();
		if (cmd.vecMatchRule != null)
		{
			for (int i = 0; i < cmd.vecMatchRule.Length; i++)
			{
				dic.Add((uint)cmd.vecMatchRule[i], cmd.vecMaxMatchScore[i]);
			}
		}
		long score = 0;
		foreach (Item_3D_Match item in list)
		{
			if (!dic.TryGetValue(item.msg_info.Rule, out score))
			{
				score = 0;
			}
			item.SetBestScore(score);
		}
	}
	/// <summary>
	/// Handler for the single-tab connection: a list reply rebuilds tab 0, best scores fill its
	/// rows, and a started-match notice re-enters the single match.
	/// </summary>
	public void OnOneHandle(NetCmdPack pack)
	{
		NetCmdType type = (NetCmdType)pack.cmdTypeId;
		switch (type)
		{
			case NetCmdType.SUB_S_MATCH_LIST:
				{
					CMD_GR_S_MatchRule cmd = pack.ToObj<CMD_GR_S_MatchRule>();
					InitMenu(0, cmd.MatchList);
				}
				break;
			case NetCmdType.SUB_GR_BEST_SCORE_INFO:
				{
					CMD_GR_S_BestScore cmd = pack.ToObj<CMD_GR_S_BestScore>();
					SetBestScore(mSignleList, cmd);
				}
				break;
			case NetCmdType.SUB_GR_MATCH_STARTED:
				{
					//断线重连
					MatchManager.ReEnterSingleMatch();
				}
				break;
		}
	}
	/// <summary>
	/// Same routing for the double tab, plus wait counts matched to rows by rule id. For example,
	/// rules {7, 9} with counts {3, 0} give a row with rule 7 the value 3, and a row with any other
	/// rule 0.
	/// </summary>
	public void OnTwoHandle(NetCmdPack pack)
	{
		NetCmdType type = (NetCmdType)pack.cmdTypeId;
		switch (type)
		{
			case NetCmdType.SUB_S_MATCH_LIST:
				{
					CMD_GR_S_MatchRule cmd = pack.ToObj<CMD_GR_S_MatchRule>();
					InitMenu(1, cmd.MatchList);
				}
				break;
			case NetCmdType.SUB_GR_BEST_SCORE_INFO:
				{
					CMD_GR_S_BestScore cmd = pack.ToObj<CMD_GR_S_BestScore>();
					SetBestScore(mDoubleList, cmd);
				}
				break;
			case NetCmdType.SUB_GR_MATCH_STARTED:
				{
					//断线重连
					MatchManager.ReEnterMulMatch();
				}
				break;
			case NetCmdType.SUB_GR_GET_WAIT:
				{
					CMD_GR_S_WaitNumRet wait_cmd = pack.ToObj<CMD_GR_S_WaitNumRet>();
					Dictionary<uint, ushort> wait_dic = new Dictionary<uint, ushort>();
					if (wait_cmd.vecMatchRule != null)
					{
						for (int i = 0; i < wait_cmd.vecMatchRule.Length; i++)
						{
							wait_dic.Add((uint)wait_cmd.vecMatchRule[i], wait_cmd.vecNum[i]);
						}
					}
					ushort wait_number = 0;
					foreach (Item_3D_Match item in mDoubleList)
					{
						if (!wait_dic.TryGetValue(item.msg_info.Rule, out wait_number))
						{
							wait_number = 0;
						}
						item.SetWait(wait_number);
					}
				}
				break;
		}
	}
	/// <summary>
	/// Handles packets dispatched through NetEventManager and moves between the wait, success and
	/// fail dialogs. A fail or success hides the wait dialog; a match reply hides loading and the
	/// fail dialog, then opens the wait dialog with the match time.
	/// </summary>
	private void OnNetHandle(NetCmdType type, NetCmdPack pack)
	{
		switch (type)
		{
			case NetCmdType.SUB_GR_MATCHFAIL:
				{
					item_wait.Hide();
					item_fail.Show();
				}
				break;
			case NetCmdType.SUB_GR_MATCHSUCC:
				{
					CMD_GR_S_MatchSucc cmd = pack.ToObj<CMD_GR_S_MatchSucc>();
					item_wait.Hide();
					item_succ.Show(cmd);
				}
				break;
			case NetCmdType.SUB_GR_MATCH:
				{
					Tools.HideLoad();
					CMD_GR_S_Match cmd = pack.ToObj<CMD_GR_S_Match>();
					item_fail.Hide();
					item_wait.Show(MatchManager.msg_info, cmd.MatchTime);
				}
				break;
			case NetCmdType.SUB_GR_MATCH_STARTED:
				{
					//断线重连
					MatchManager.ReEnterMulMatch();
				}
				break;
			case NetCmdType.SUB_GR_MATCHCANCELSUCC:
				{
					//点击取消挑战按钮返回的协议后，报名取消
					item_wait.Hide();
				}
				break;
			// Same wait mapping as OnTwoHandle, so counts update whichever path delivers them;
			// only double-tab rows are touched.
			case NetCmdType.SUB_GR_GET_WAIT:
				{
					CMD_GR_S_WaitNumRet wait_cmd = pack.ToObj<CMD_GR_S_WaitNumRet>();
					Dictionary<uint, ushort> wait_dic = new Dictionary<uint, ushort>();
					if (wait_cmd.vecMatchRule != null)
					{
						for (int i = 0; i < wait_cmd.vecMatchRule.Length; i++)
						{
							wait_dic.Add((uint)wait_cmd.vecMatchRule[i], wait_cmd.vecNum[i]);
						}
					}
					ushort wait_number = 0;
					foreach (Item_3D_Match item in mDoubleList)
					{
						if (!wait_dic.TryGetValue(item.msg_info.Rule, out wait_number))
						{
							wait_number = 0;
						}
						item.SetWait(wait_number);
					}
				}
				break;
		}
	}
	/// <summary>
	/// A disconnect closes all three dialogs so none stays open without a connection.
	/// </summary>
	private void OnEventHandle(GameEvent event_type, object obj)
	{
		switch (event_type)
		{
			case GameEvent.Hall_UserInfoChange:
				{
					UpdateUserInfo();
				}
				break;
			case GameEvent.NetDisconnect:
				{
					item_wait.Hide();
					item_succ.Hide();
					item_fail.Hide();
				}
				break;
		}
	}


	/// <summary>
	/// Each registration here has a matching UnRegisterEvent in OnExit; a new packet type needs
	/// both, or its handler keeps firing after the layer closes.
	/// </summary>
	public override void OnNodeLoad()
	{
		NetEventManager.RegisterEvent(NetCmdType.SUB_GR_MATCHFAIL, OnNetHandle);
		NetEventManager.RegisterEvent(NetCmdType.SUB_GR_MATCHSUCC, OnNetHandle);
		NetEventManager.RegisterEvent(NetCmdType.SUB_GR_MATCH, OnNetHandle);
		NetEventManager.RegisterEvent(NetCmdType.SUB_GR_MATCH_STARTED, OnNetHandle);
		NetEventManager.RegisterEvent(NetCmdType.SUB_GR_MATCHCANCELSUCC, OnNetHandle);
		NetEventManager.RegisterEvent(NetCmdType.SUB_GR_GET_WAIT, OnNetHandle);
		EventManager.RegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
		EventManager.RegisterEvent(GameEvent.NetDisconnect, OnEventHandle);

		// Layouts that are not 720 scale the whole layer by 1.5.
		if (!GameConfig.IsUI720)
		{
			transform.localScale = Vector3.one * 1.5f;
		}
	}
	public override void OnEnter()
	{

	}
	public override void OnExit()
	{
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_MATCHFAIL, OnNetHandle);
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_MATCHSUCC, OnNetHandle);
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_MATCH, OnNetHandle);
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_MATCH_STARTED, OnNetHandle);
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_MATCHCANCELSUCC, OnNetHandle);
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GR_GET_WAIT, OnNetHandle);
		EventManager.UnRegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
		EventManager.UnRegisterEvent(GameEvent.NetDisconnect, OnEventHandle);
	}
	public override void OnButtonClick(GameObject obj)
	{
		switch (obj.name)
		{
			case "btn_close":
				{
					Close();
					// Both the NetClient link and the FishNetAPI link are closed before the match
					// state is cleared and the scene changes.
					NetClient.CloseConnect();
					SingleTon<FishNetAPI>.Instance.Disconnect();

					//Close 的时候会调用 OnExit ,这里特殊处理，因为下面状态会被 OnExit 方法 覆盖，所以重新写一次
					MatchManager.mIsMatch = false;
					MatchManager.msg_info = null;

					GameSceneManager.BackToHall();
				}
				break;
			// Case strings must match the node names exactly, trailing space included, as bound in
			// OnNodeAsset.
			case "btn_signle_unchoose ":
				{
					SetMenu(0);
				}
				break;
			case "btn_double_unchoose ":
				{
					SetMenu(1);
				}
				break;
			case "btn_rank":
				{
					// The rank layer sends its request in OnNodeLoad, so entering it starts a new
					// rank query.
					UI.ExitUI<UI_3D_Match_Rank>();
					UI.EnterUI<UI_3D_Match_Rank>(GameEnum.All);
				}
				break;
		}
	}
	/// <summary>
	/// Binds widgets by node name. The two row templates are hidden because InitMenu clones them
	/// per entry, and the three dialogs start hidden.
	/// </summary>
	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
			case "dialog_fail":
				{
					item_fail = BindItem<Item_3D_Match_Fail>(tf.gameObject);
					item_fail.Hide();
				}
				break;
			case "dialog_success":
				{
					item_succ = BindItem<Item_3D_Match_Succ>(tf.gameObject);
					item_succ.Hide();
				}
				break;
			case "dialog_wait":
				{
					item_wait = BindItem<Item_3D_Match_Wait>(tf.gameObject);
					item_wait.Hide();
				}
				break;
			case "lb_gold":
				{
					mLbGold = tf.GetComponent<UILabel>();
				}
				break;
			case "btn_signle_choose":
				{
					mBtnSignleSelect = tf.gameObject;
				}
				break;
			case "btn_signle_unchoose ":
				{
					mBtnSignle = tf.gameObject;
				}
				break;
			case "btn_double_choose":
				{
					mBtnDoubleSelect = tf.gameObject;
				}
				break;
			case "btn_double_unchoose ":
				{
					mBtnDouble = tf.gameObject;
				}
				break;
			case "item_single":
				{
					mItemSignle = tf.gameObject;
					mItemSignle.SetActive(false);
				}
				break;
			case "item_double":
				{
					mItemDouble = tf.gameObject;
					mItemDouble.SetActive(false);
				}
				break;
			case "scrollview":
				{
					mScrollView = tf.GetComponent<UIScrollView>();
				}
				break;
		}
	}
}

//in file UI_3D_Match_Rank.cs

public class UI_3D_Match_Rank : UILayer
{
	/// <summary>
	/// Row i of each list sits at y = 150 - 70 * i, so the first row is at 150 and the fourth (i =
	/// 3) at -60; all three lists share these positions and only one is shown.
	/// </summary>
	private int ItemHeiht = 70;

	public GameObject mItemRank;
	public Item_3D_Match_Rank item_rank;
	public UIScrollView mScrollView;
	/// <summary>
	/// Index k holds the buttons of tier k + 1; SetMenu shows the selected one for the current tier
	/// and the normal one for the others.
	/// </summary>
	public GameObject[] mBtnMenuSelect = new GameObject[3];
	public GameObject[] mBtnMenuNormal = new GameObject[3];
	/// <summary>
	/// Current tier, 1 to 3; it is 0 only until OnNodeLoad calls SetMenu(1), which runs before any
	/// reply can reach InitData.
	/// </summary>
	private int mCurMenu;

	private List<Item_3D_Match_Rank> mItemList = new List<Item_3D_Match_Rank>();
	/// <summary>
	/// The player's 1-based position in each tier's list, or -1 when the player's id is not there;
	/// the value goes straight to the self row.
	/// </summary>
	private int[] mRanks = new int[] { -1, -1, -1 };

	private CMD_GP_QueryMatchRankListRet msg;
	/// <summary>
	/// Builds rows for all three lists at once, each tagged with its tier so SetMenu can filter
	/// them, and records where the player appears. It then fills the self row with the player's
	/// profile and the current tier's score. mCurMenu must already be 1 to 3, because mRanks is
	/// indexed with mCurMenu - 1.
	/// </summary>
	public void InitData(CMD_GP_QueryMatchRankListRet cmd)
	{
		msg = cmd;
		Item_3D_Match_Rank item;
		for (int i = 0; i < cmd.List1.Length; i++)
		{
			item = AddItem<Item_3D_Match_Rank>(mItemRank, mScrollView.transform);
			item.InitData(i + 1, 1, cmd.List1[i]);
			if (cmd.List1[i].UserID == UserManager.UserID)
			{
				mRanks[0] = i + 1;
			}
			item.SetShow(mCurMenu == 1);
			item.mTf.localPosition = new Vector3(0, 150 - ItemHeiht * i);
			mItemList.Add(item);
		}
		for (int i = 0; i < cmd.List2.Length; i++)
		{
			item = AddItem<Item_3D_Match_Rank>(mItemRank, mScrollView.transform);
			item.InitData(i + 1, 2, cmd.List2[i]);
			if (cmd.List2[i].UserID == UserManager.UserID)
			{
				mRanks[1] = i + 1;
			}
			item.SetShow(mCurMenu == 2);
			item.mTf.localPosition = new Vector3(0, 150 - ItemHeiht * i);
			mItemList.Add(item);
		}
		for (int i = 0; i < cmd.List3.Length; i++)
		{
			item = AddItem<Item_3D_Match_Rank>(mItemRank, mScrollView.transform);
			item.InitData(i + 1, 3, cmd.List3[i]);
			if (cmd.List3[i].UserID == UserManager.UserID)
			{
				mRanks[2] = i + 1;
			}
			item.SetShow(mCurMenu == 3);
			item.mTf.localPosition = new Vector3(0, 150 - ItemHeiht * i);
			mItemList.Add(item);
		}
		tagRankInfo info = new tagRankInfo()
		{
			FaceID = UserManager.FaceID,
			UserID = UserManager.UserID,
			MemberOrder = UserManager.MemberOrder,
			NickName = UserManager.NickName,
			VipLevel = (uint)UserManager.VIP,
		};
		// Any tier other than 1 or 2 takes Score3.
		if (mCurMenu == 1)
		{
			info.Score = cmd.Score1;
		}
		else if (mCurMenu == 2)
		{
			info.Score = cmd.Score2;
		}
		else
		{
			info.Score = cmd.Score3;
		}
		item_rank.InitData(mRanks[mCurMenu - 1], mCurMenu, info);
		item_rank.gameObject.SetActive(true);
	}
	/// <summary>
	/// Toggles the button pairs and filters rows by tier; for example, menu 2 selects index 1 and
	/// shows only rows tagged 2. The self row is refreshed only after the reply has been stored.
	/// </summary>
	public void SetMenu(int menu)
	{
		mCurMenu = menu;
		for (int i = 0; i < mBtnMenuSelect.Length; i++)
		{
			mBtnMenuSelect[i].SetActive(i == menu - 1);
			mBtnMenuNormal[i].SetActive(i != menu - 1);
		}
		foreach (Item_3D_Match_Rank item in mItemList)
		{
			item.SetShow(mCurMenu == item.mType);
		}
		if (msg == null)
		{
			// OnNodeLoad picks the first tab before the list arrives.
			return;
		}
		if (mCurMenu == 1)
		{
			item_rank.ResetInfo(mRanks[mCurMenu - 1], msg.Score1);
		}
		else if (mCurMenu == 2)
		{
			item_rank.ResetInfo(mRanks[mCurMenu - 1], msg.Score2);
		}
		else
		{
			item_rank.ResetInfo(mRanks[mCurMenu - 1], msg.Score3);
		}
		mScrollView.ResetPosition();
	}

	/// <summary>
	/// Parses the reply into a local, which InitData then stores in the msg field.
	/// </summary>
	private void OnHandle(NetCmdType type, NetCmdPack pack)
	{
		switch (type)
		{
			case NetCmdType.SUB_GP_QUERY_MATCH_RANK_LIST:
				{
					//排名拉取
					Tools.HideLoad();
					CMD_GP_QueryMatchRankListRet msg = pack.ToObj<CMD_GP_QueryMatchRankListRet>();
					InitData(msg);
				}
				break;
		}
	}

	/// <summary>
	/// Registers the handler before the request goes out, so it is in place when the reply is
	/// dispatched. Then shows loading for up to ten seconds and fixes the tier at 1 for InitData.
	/// </summary>
	public override void OnNodeLoad()
	{
		if (!GameConfig.IsUI720)
		{
			transform.localScale = Vector3.one * 1.5f;
		}
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_MATCH_RANK_LIST, OnHandle);
		//拉取排名列表
		SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryMatchRankList>(NetCmdType.SUB_GP_QUERY_MATCH_RANK_LIST, new CMD_GP_QueryMatchRankList()
		{
			UserID = UserManager.UserID,
			szMachineID = GameUtils.GetMachineID(),
			LogonCode = UserManager.LogonCode
		});
		Tools.ShowLoad("拉取中...", 10.0f);
		SetMenu(1);

	}
	public override void OnEnter()
	{

	}
	public override void OnExit()
	{
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_MATCH_RANK_LIST, OnHandle);
	}
	/// <summary>
	/// Tier buttons map to 1, 2 and 3, in the same order as the mBtnMenu arrays.
	/// </summary>
	public override void OnButtonClick(GameObject obj)
	{
		switch (obj.name)
		{
			case "menu_chuji":
				SetMenu(1);
				break;
			case "menu_zhongji":
				SetMenu(2);
				break;
			case "menu_gaoji":
				SetMenu(3);
				break;
		}
	}
	/// <summary>
	/// Normal and selected buttons of a tier share one array index; the row template is hidden and
	/// cloned per entry, and the self row stays hidden until InitData fills it.
	/// </summary>
	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
			case "menu_chuji_s":
				mBtnMenuSelect[0] = tf.gameObject;
				break;
			case "menu_chuji":
				mBtnMenuNormal[0] = tf.gameObject;
				break;

			case "menu_zhongji_s":
				mBtnMenuSelect[1] = tf.gameObject;
				break;

			case "menu_zhongji":
				mBtnMenuNormal[1] = tf.gameObject;
				break;
			case "menu_gaoji_s":
				mBtnMenuSelect[2] = tf.gameObject;
				break;
			case "menu_gaoji":
				mBtnMenuNormal[2] = tf.gameObject;
				break;


			case "scrollview_rank":
				{
					mScrollView = tf.GetComponent<UIScrollView>();
				}
				break;
			case "item_rank":
				{
					mItemRank = tf.gameObject;
					mItemRank.SetActive(false);
				}
				break;
			case "self_rank":
				{
					item_rank = BindItem<Item_3D_Match_Rank>(tf.gameObject);
					item_rank.gameObject.SetActive(false);
				}
				break;
		}
	}
}

//in file UI_AccountUpgrade.cs

public class UI_AccountUpgrade : UILayer
{
	public UIInput mInputPhone;
	public UIInput mInputCode;
	public BoxCollider mBoxGetCode;
	public UISprite mSprGetCode;
	public UILabel mLbGetCode;
	public UIInput mInputPwd;
	public UIGrid mGridItem;
	public GameObject mItemGift;
	private GiftVo db_gift;
	/// <summary>
	/// Seconds left before another code may be requested; 0 means the button is usable.
	/// </summary>
	private int mNextDownTime = 0;

	/// <summary>
	/// Phone and plain password saved at submit, so the reply handler can store the account; the
	/// reply itself does not carry them.
	/// </summary>
	private string mPhone;
	private string mPassword;

	/// <summary>
	/// Adds one reward row per gift part with a positive amount, in fixed order: gold, phone fare,
	/// VIP, member item, launcher, then each extra item with the count at the same index in
	/// ItemNum. Nothing is shown if gift 1001 is missing from the config.
	/// </summary>
	public void InitData()
	{
		db_gift = StaticMn.TryGet<int, GiftVo>(SingleTon<FishConfig>.Instance.mGift, 1001);
		if (db_gift != null)
		{
			Item_Item item;
			if (db_gift.GoldNum > 0)
			{
				item = AddItem<Item_Item>(mItemGift, mGridItem.transform);
				item.InitData(StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, 2001), db_gift.GoldNum);
			}
			if (db_gift.PhonefareNum > 0)
			{
				item = AddItem<Item_Item>(mItemGift, mGridItem.transform);
				item.InitData(StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, 2027), db_gift.PhonefareNum);
			}
			if (db_gift.VIPNum > 0)
			{
				item = AddItem<Item_Item>(mItemGift, mGridItem.transform);
				item.InitData(StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, 2003), db_gift.VIPNum);
			}
			if (db_gift.MemberItem > 0)
			{
				item = AddItem<Item_Item>(mItemGift, mGridItem.transform);
				// Member items and launchers are shown with a count of 1, because these fields
				// hold item ids, not amounts.
				item.InitData(StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, (uint)db_gift.MemberItem), 1);
			}
			if (db_gift.Launcher > 0)
			{
				item = AddItem<Item_Item>(mItemGift, mGridItem.transform);
				item.InitData(StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, (uint)db_gift.Launcher), 1);
			}
			if (db_gift.Items != null)
			{
				for (int i = 0; i < db_gift.Items.Length; i++)
				{
					item = AddItem<Item_Item>(mItemGift, mGridItem.transform);
					item.InitData(StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, (uint)db_gift.Items[i]), db_gift.ItemNum[i]);
				}
			}
			// Lays out the grid once, after all rows are added.
			mGridItem.Reposition();
		}
	}

	/// <summary>
	/// Shows the countdown on the label; at zero it restores the label and ungrays and re-enables
	/// the button that GetCode disabled.
	/// </summary>
	private void CheckGetCodeCD()
	{
		if (mNextDownTime > 0)
		{
			mLbGetCode.text = string.Format("重新获取({0})", mNextDownTime);
		}
		else
		{
			mLbGetCode.text = "获取验证码";
			mSprGetCode.IsGray = false;
			mLbGetCode.IsGray = false;
			mBoxGetCode.enabled = true;
		}
	}

	private float _time;
	/// <summary>
	/// Counts down once per elapsed second. The timer resets to 0 instead of subtracting, so each
	/// tick takes a little over a second, and 60 ticks pass before the button returns.
	/// </summary>
	private void Update()
	{
		if (mNextDownTime > 0)
		{
			_time += Time.deltaTime;
			if (_time > 1.0f)
			{
				_time = 0;
				mNextDownTime--;
				CheckGetCodeCD();
			}
		}
	}

	private void OnNetHandle(NetCmdType type, NetCmdPack pack)
	{
		switch (type)
		{
			case NetCmdType.SUB_GP_TOURIST_UPGRADE:
				{
					Tools.HideLoad();
					CMD_GP_TouristUpgradeRet cmd = pack.ToObj<CMD_GP_TouristUpgradeRet>();
					// Result 0 means success: the phone becomes the account, the MD5 of the
					// password is stored and saved, and listeners are told before the layer
					// closes. Any other result shows the server's text.
					if (cmd.ResultCode == 0)
					{
						UserManager.Accounts = mPhone;
						UserManager.LoginPassword = GameUtils.CalMD5(mPassword);
						UI_Login_New.SaveAccount(false, mPhone, UserManager.LoginPassword);
						EventManager.Notifiy(GameEvent.Bag_UpgradeAccount, mPhone);

                        ChannelManager.AddFuncInfo(UserManager.GameID.ToString(), "account_lvup");

						Close();
					}
					else
					{
						Tools.MessageBox(cmd.DescribeString);
					}
				}
				break;
		}
	}

	public override void OnNodeLoad()
	{
		if (!GameConfig.IsUI720)
		{
			transform.localScale = Vector3.one * 1.5f;
		}
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_TOURIST_UPGRADE, OnNetHandle);
	}
	public override void OnEnter()
	{
		
	}
	public override void OnExit()
	{
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_TOURIST_UPGRADE, OnNetHandle);
	}
	/// <summary>
	/// Checks the phone first and sends only when no countdown is running. The 60-second lock
	/// starts only when the callback reports success, so a failed request leaves the button usable.
	/// </summary>
	public void GetCode()
	{
		string hint;
		if (!UserManager.CheckPhone(mInputPhone.value, out hint))
		{
			Tools.MessageHint(hint);
			return;
		}
		if (mNextDownTime <= 0)
		{
			PayManager.GetPhoneCode(mInputPhone.value, (bool result) =>
			{
				if (result)
				{
					mNextDownTime = 60;
					mSprGetCode.IsGray = true;
					mLbGetCode.IsGray = true;
					mBoxGetCode.enabled = false;
					CheckGetCodeCD();
				}
			});
		}
	}
	/// <summary>
	/// Checks phone, code and password in that order and stops at the first failure with its hint.
	/// Only the MD5 of the password is sent; the plain text waits in mPassword until the reply.
	/// </summary>
	private void AccountUpgrade()
	{
		string phone = mInputPhone.value;
		string code = mInputCode.value;
		string password = mInputPwd.value;
		string hint;
		if (!UserManager.CheckPhone(phone, out hint))
		{
			Tools.MessageHint(hint);
			return;
		}
		if (!UserManager.CheckCode(code, out hint))
		{
			Tools.MessageHint(hint);
			return;
		}
		if (!UserManager.CheckPassword(password, out hint))
		{
			Tools.MessageHint(hint);
			return;
		}
		Tools.ShowLoad("请等待...",5.0f);
		mPhone = phone;
		mPassword = password;
		SingleTon<HttpServer>.Instance.Send<CMD_GP_TouristUpgrade>(NetCmdType.SUB_GP_TOURIST_UPGRADE,new CMD_GP_TouristUpgrade()
		{
			UserID = UserManager.UserID,
			Accounts = phone,
			Password = GameUtils.CalMD5(password),
			VerifyCode = code,
			LogonCode = UserManager.LogonCode
		});
	}
	public override void OnButtonClick(GameObject obj)
	{
		switch (obj.name)
		{
			case "btn_close":
				Close();
				break;
			// Trailing space matches the node name bound in OnNodeAsset.
			case "btn_getcode ":
				GetCode();
				break;
			case "btn_upgrade":
				AccountUpgrade();
				break;
		}
	}
	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
			case "input_phone":
				mInputPhone = tf.GetComponent<UIInput>();
				break;
			case "input_code":
				mInputCode = tf.GetComponent<UIInput>();
				break;
			case "btn_getcode ":
				mBoxGetCode = tf.GetComponent<BoxCollider>();
				mSprGetCode = tf.GetComponent<UISprite>();
				break;
			case "lb_get_code":
				mLbGetCode = tf.GetComponent<UILabel>();
				break;
			case "input_password":
				mInputPwd = tf.GetComponent<UIInput>();
				break;
			case "grid_item":
				mGridItem = tf.GetComponent<UIGrid>();
				break;
			case "item_gift":
				mItemGift = tf.gameObject;
				mItemGift.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// Reward row that shows an item's icon and formatted count, and opens an info popup at its own
	/// position when its frame is clicked.
	/// </summary>
	public class Item_Item : UIItem
	{
		public UISprite mSprIcon;
		public UILabel mLbCount;

		private ItemsVo vo;
		private int mCount;
		/// <summary>
		/// vo is kept for the click popup; vo.ItemIcon is read at once, so vo must not be null.
		/// </summary>
		public void InitData(ItemsVo vo, int count)
		{
			this.vo = vo;
			mCount = count;
			mSprIcon.spriteName = vo.ItemIcon;
			mLbCount.text = BagManager.SetItemCount(vo, mCount);
		}

		public override void OnButtonClick(GameObject obj)
		{
			switch (obj.name)
			{
				case "item_spr_frame":
					BagManager.ShowItemInfo(mTf.position, vo, mCount);
					break;
			}
		}
		public override void OnNodeAsset(string name, Transform tf)
		{
			switch (name)
			{
				case "item_spr_icon":
					mSprIcon = tf.GetComponent<UISprite>();
					break;
				case "item_lb_count":
					mLbCount = tf.GetComponent<UILabel>();
					break;
			}
		}
	}
}
