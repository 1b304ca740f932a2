/*
 * Shows one leaderboard row. InitData stores the rank data, sets the rank badge and score through
 * ResetInfo, and fills the avatar, VIP frame, VIP label, member badge and name through UserManager
 * helpers. Nodes are bound by name in OnNodeAsset. mLbNoRank is optional and null-checked wherever
 * it is used.
 */
using UnityEngine;
public class Item_3D_Match_Rank : UIItem
{
	public UISprite mSprRank;
	public UILabel mLbRank;
	public UILabel mLbNoRank;
	public UITexture mTexturePlayer;
	public UISprite mSprFrame;
	public UISprite mSprMember;
	public UILabel mLbVIP;
	public UILabel mLbName;
	public UILabel mLbGold;

	public tagRankInfo msg_rank;
	public int mRank;
	public int mType;

	public void InitData(int rank, int type, tagRankInfo msg)
	{
		mRank = rank;
		mType = type;
		msg_rank = msg;
		// ResetInfo can also be called on its own to update the rank and score without touching
		// the avatar or name.
		ResetInfo(rank, msg.Score);
		UserManager.SetPlayerIcon(mTexturePlayer, msg.FaceID);
		UserManager.SetIconFrame(mSprFrame, (int)msg.VipLevel);
		UserManager.SetVIP(mLbVIP, (int)msg.VipLevel);
		// Passing mLbName lets SetMember move the name next to the member badge, or back when
		// there is no badge.
		UserManager.SetMember(mSprMember, mLbName, msg.MemberOrder);
		mLbName.text = msg.NickName; 
	}

	public void ResetInfo(int rank, long score)
	{
		// Ranks 1 to 3 show the sprite "top_1" to "top_3", higher ranks show the number, and 0 or
		// below shows the no-rank label if one is bound.
		if(rank > 3)
		{
			mSprRank.gameObject.SetActive(false);
			mLbRank.gameObject.SetActive(true);
			if(mLbNoRank != null)
			{
				mLbNoRank.gameObject.SetActive(false);
			}
			mLbRank.text = rank.ToString();
		}
		else if(rank > 0)
		{
			mSprRank.gameObject.SetActive(true);
			mLbRank.gameObject.SetActive(false);
			if(mLbNoRank != null)
			{
				mLbNoRank.gameObject.SetActive(false);
			}
			mSprRank.spriteName = string.Format("top_{0}", rank);
		}
		else
		{
			mSprRank.gameObject.SetActive(false);
			mLbRank.gameObject.SetActive(false);
			if(mLbNoRank != null)
			{
				mLbNoRank.gameObject.SetActive(true);
			}
		}
		// The score is written in every case, including unranked rows.
		mLbGold.text = score.ToString();
	}

	public void SetShow(bool is_show)
	{
		// Toggles mObj, which belongs to the UIItem base.
		mObj.SetActive(is_show);
	}

	public override void OnButtonClick(GameObject obj)
	{
	}
	public override void OnNodeAsset(string name, Transform tf)
	{
		switch(name)
		{
		case "item_spr_rank":
			mSprRank = tf.GetComponent<UISprite>();
			break;
		case "item_lb_rank":
			mLbRank = tf.GetComponent<UILabel>();
			break;
		case "item_lb_norank":
			mLbNoRank = tf.GetComponent<UILabel>();
			break;
		case "item_texture_icon":
			mTexturePlayer = tf.GetComponent<UITexture>();
			break;
		case "item_spr_frame":
			mSprFrame = tf.GetComponent<UISprite>();
			break;
		case "item_lb_name":
			mLbName = tf.GetComponent<UILabel>();
			break;
		case "item_lb_gold":
			mLbGold = tf.GetComponent<UILabel>();
			break;
		case "item_lb_vip":
			mLbVIP = tf.GetComponent<UILabel>();
			break;
		case "item_spr_member":
			mSprMember = tf.GetComponent<UISprite>();
			break;
		default:
			break;
		}
	}
}
