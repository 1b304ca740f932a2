/*
 * Displays one match entry: OnNodeAsset binds the labels by node name, InitData fills them from a
 * tagMatchInfo and keeps the server for later, and OnButtonClick handles sign-up. Sign-up checks
 * the server and the player's gold, connects, then logs in with a follow-up step chosen from the
 * match rule.
 */
using UnityEngine;

public class Item_3D_Match : UIItem
{
	public UILabel mLbTitle;
	public UILabel mLbHistory;
	public UILabel mLbAward;
	public UILabel mLbWait;
	public UILabel mLbCost;
	public tagMatchInfo msg_info;
	tagGameServer msg_server;

	public void InitData(tagMatchInfo msg, tagGameServer server)
	{
		this.msg_info = msg;
		this.msg_server = server;
		mLbTitle.text = msg.Name;
		mLbHistory.text = string.Empty;
		// award ends up as the largest AwardID; an empty list leaves it at 0 and shows "x0".
		uint award = 0;
		foreach(uint id in msg.AwardID)
		{
			if(award < id)
			{
				award = id ;
			}
		}
		// Amounts of 10000 and up are shown in units of 万 with at most two decimals, e.g. 25000
		// becomes 2.5 and shows "x2.5万", and 12345 shows "x1.23万"; 9999 shows "x9999".
		if(award >= 10000)
		{
			mLbAward.text = string.Format("x{0:0.##}万", award / 10000f);
		}
		else
		{
			mLbAward.text = string.Format("x{0}", award);
		}
		mLbCost.text = string.Format("x{0}", msg.Cost);
		// The wait label stays empty until a caller passes a count of zero or more.
		SetWait(-1);
	}
	
	public void SetBestScore(long best_score)
	{
		mLbHistory.text = string.Format("[a0d1ff]历史最佳：[ffea00]{0}[-] 积分", best_score);
	}

	public void SetWait(int count)
	{
		// Negative counts clear the label, positive counts use the Tip_118 format and zero uses
		// Tip_119.
		if(count < 0)
		{
			mLbWait.text = string.Empty;
		}
		else if(count > 0)
		{
			mLbWait.text = string.Format(StringTable.GetString("Tip_118"), count);
		}
		else
		{
			mLbWait.text = string.Format(StringTable.GetString("Tip_119"), count);
		}
	}

	public override void OnButtonClick(GameObject obj)
	{
		switch(obj.name)
		{
		case "item_btn_signup":
			// msg_server is null when InitData was given no server.
			if(msg_server == null)
			{
				Tools.MessageHint("网络错误！");
			}
			else if(UserManager.UserGold < msg_info.Cost)
			{
				Tools.MessageHint("金币不足");
			}
			else
			{
				Tools.ShowLoad("连接中...", 10);
				MatchManager.ConnectGame(msg_server,delegate() {
					// Integer division picks the rule group, e.g. Rule 105 gives 1 and logs in
					// with EnterSingleMatch, while Rule 205 gives 2 and uses MatchSit.
					if(msg_info.Rule / 100 == 1)
					{
						MatchManager.LoginGameServer(msg_info, 5001, 5001, GameConfig.VersionCodeMatch, MatchManager.EnterSingleMatch);
					}
					else
					{
						MatchManager.LoginGameServer(msg_info, 5001, 5001, GameConfig.VersionCodeMatch, MatchManager.MatchSit);
					}
				}, delegate() {
					Tools.MessageHint("网络错误，请重试！");
				});
			}
			break;
		default:
			break;
		}
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch(name)
		{
		case "item_lb_title":
			mLbTitle = tf.GetComponent<UILabel>();
			break;
		case "item_lb_history":
			mLbHistory = tf.GetComponent<UILabel>();
			break;
		case "item_lb_wait":
			mLbWait = tf.GetComponent<UILabel>();
			break;
		case "item_lb_gold":
			mLbAward = tf.GetComponent<UILabel>();
			break;
		case "item_lb_price":
			mLbCost = tf.GetComponent<UILabel>();
			break;
		default:
			break;
		}
	}
}
