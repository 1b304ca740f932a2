/*
 * Static holder for the logged-in user: ids, gold, bank balance, tickets, VIP, level and login
 * data. It also provides helpers that raise VIP levels from FishConfig tables, draw avatars, VIP
 * frames, VIP labels and member badges, sync scores and raise Hall_UserInfoChange, return to the
 * login screen, and check phone, code and password input.
 */
using System;
using UnityEngine;

/// <summary>
/// 用户管理类
/// </summary>
public class UserManager
{
	public static bool IsLogin;
	public static string Accounts;
	public static ushort FaceID;
	public static uint GameID;
	public static uint UserID;
	public static Byte Gender;
	public static Int64 UserGold;
	public static Int64 UserInsure;
	public static Int64 UserTicket;
	public static String NickName;
	public static byte MemberOrder;
	public static int VIP;
	public static int VIPExp;
	public static SYSTEMTIME MemberEndDay;
	public static bool IsWXLogin;
	public static string FindAccountNotice = "系统客服不会向玩家索要账号密码，请保管好个人的账号密码，关注官方微信gamehall01，了解最新活动";
	public static string LoginPassword = "111111";
	public static string MobilePhone;
	public static string PassPortID;
	public static string Compellation;
	public static ushort ServerType;
	public static string LogonCode;

	public static bool IsShare;
	public static bool IsYouKe;
	public static string UserSign;

	public static uint UserLv;
	public static uint UserExp;
	public static bool IsCreateBank;

	static LevelGiftVo vo_player;

	/// <summary>
	/// VIP must be a valid index into mVIPVos. The method returns true if at least one level was
	/// gained.
	/// </summary>
	public static bool AddVipExp(int exp)
	{
		VIPExp += exp;
		int max_vip = SingleTon<FishConfig>.Instance.mVIPVos.Count - 1;
		VIPVo now_vip_vo = SingleTon<FishConfig>.Instance.mVIPVos[VIP];
		bool is_up = false;
		// Levels are gained while exp covers the current level's NextLevelExp, and each step
		// subtracts that cost. For example, VIP 2 with 250 exp and a cost of 100 becomes VIP 3
		// with 150, and stops there if VIP 3 costs 300. At the last level the exp keeps piling up.
		while(VIP < max_vip && VIPExp >= now_vip_vo.NextLevelExp)
		{
			is_up = true;
			VIP++;
			VIPExp -= now_vip_vo.NextLevelExp;
			now_vip_vo = SingleTon<FishConfig>.Instance.mVIPVos[VIP];
		}
		return is_up;
	}

	public static string ToTicketStr(long val)
	{
		return val.ToString();
	}

	public static string ShareURL
	{
		get { return string.Format(ConstValue.ShareURL, GameID); }
	}

	public static string ShareTitleFriend
	{
		get { return "这游戏太棒了，免费领佩奇和天猫超市卡！"; }
	}

	public static string ShareTitle
	{
		get { return "福利来啦！免费领佩奇，更有大量天猫超市卡等你拿！"; }
	}

	public static string ShareInfo
	{
		get { return "免费玩游戏，金币送不停，全新3D高清画质，美女BOSS福利多多"; }
	}

	public static LevelGiftVo PlayerVo
	{
		get
		{
			// The cached entry is looked up again only when the level has changed since the last
			// read.
			if(vo_player == null || vo_player.ID != UserLv)
			{
				vo_player = StaticMn.TryGet(SingleTon<FishConfig>.Instance.mPlayer, UserLv);
			}
			return vo_player;
		}
	}

	static GameObject __eff_frame;

	public static void SetPlayerIcon(UITexture texture, ushort face_id)
	{
		texture.uvRect = GameUtils.FaceUVRect(face_id);
	}

	public static void SetIconFrame(UISprite spr_frame, int vip)
	{
		if(spr_frame == null)
		{
			return;
		}
		Transform tf_frame = spr_frame.transform;
		// The effect lives as a child named "__eff_vip_frame", so repeated calls reuse it instead
		// of creating another.
		Transform tf = tf_frame.Find("__eff_vip_frame");
		if(vip > 0)
		{
			spr_frame.spriteName = "txk_vip";
			if(tf == null)
			{
				if(__eff_frame == null)
				{
					// The prefab is loaded once and kept in a static field for all frames.
					__eff_frame = ResManager.LoadAsset<GameObject>(GameEnum.All, "Prefabs/UI/eff_vip_frame");
				}
				tf = (UnityEngine.Object.Instantiate(__eff_frame, tf_frame) as GameObject).transform;
				tf.name = "__eff_vip_frame";
				tf.localPosition = Vector3.zero;
				// Scales the effect against an 80-unit base, e.g. a 120-wide frame at scale 1
				// gives 1.5 on x.
				tf.localScale = new Vector3(spr_frame.width * tf_frame.localScale.x / 80, spr_frame.height * tf_frame.localScale.y / 80, 1);
				UIPanel clip_panel = spr_frame.panel as UIPanel;
				foreach(var tmp in tf.GetComponentsInChildren<PSOrder>(true))
				{
					tmp.mTarget = spr_frame;
					// Each PSOrder gets the frame sprite as its target and the sprite's panel for
					// clipping.
					tmp.SetClipShader(clip_panel);
				}
			}
			tf.gameObject.SetActive(true);
			GameUtils.PlayPS(tf.gameObject);
		}
		else
		{
			spr_frame.spriteName = "txk";
			if(tf != null)
			{
				// A frame without VIP keeps its effect object but hides it, ready for reuse.
				tf.gameObject.SetActive(false);
			}
		}
	}

	public static void SetVIP(UILabel lb_vip, int vip)
	{
		if(lb_vip == null)
		{
			return;
		}
		if(vip > 0)
		{
			lb_vip.gameObject.SetActive(true);
			lb_vip.text = string.Format("VIP[ffea00]{0}", vip);
		}
		else
		{
			lb_vip.gameObject.SetActive(false);
		}
	}

	public static void SetMember(UISprite spr_member, UILabel lb_nick, int member)
	{
		if(spr_member == null)
		{
			return;
		}
		float spr_wid = spr_member.width * spr_member.transform.localScale.x;
		if(member > 0)
		{
			spr_member.gameObject.SetActive(true);
			// member indexes ConstValue.VIPImg directly, so it must be within that array.
			spr_member.spriteName = ConstValue.VIPImg[member];
			if(lb_nick != null)
			{
				// The name sits 27/70 of the badge width to the right of the badge, e.g. 27 units
				// for a 70-wide badge at scale 1. When the badge is hidden, the offset is -15/70
				// instead.
				lb_nick.transform.localPosition = spr_member.transform.localPosition + new Vector3(Mathf.Floor(27 * spr_wid / 70), 0);
			}
		}
		else
		{
			spr_member.gameObject.SetActive(false);
			if(lb_nick != null)
			{
				lb_nick.transform.localPosition = spr_member.transform.localPosition + new Vector3(Mathf.Floor(-15 * spr_wid / 70), 0);
			}
		}
	}

	public static void AsynScore(long score, long insure)
	{
		// A negative value leaves that balance unchanged; the change event is raised in every
		// case.
		if (score >= 0L)
		{
			UserGold = score;
		}
		if (insure >= 0L)
		{
			UserInsure = insure;
		}
		EventManager.Notifiy(GameEvent.Hall_UserInfoChange);
	}

	public static void GoLogin()
	{
		UI.ExitAllUI();
		MainEntrace.Instance.ClearTick();
		ShopManager.Clear();
		IsShare = false;
		// The version check runs through a callback, and the login screen opens right after
		// without waiting for it.
		VersionManager.CheckVersion(delegate(bool is_update)
		{
			if(is_update)
			{
				VersionManager.ShowVersionTick();
			}
		});
		GameConfig.InsurePassword = string.Empty;
		GameConfig.OP_AutoLoginBank = false;
		MainEntrace.Instance.OpenLogin();
	}

	public static bool CheckPhone(string str, out string msg)
	{
		// Only the length of 11 and a leading '1' are checked; the other characters are not
		// checked to be digits.
		if (string.IsNullOrEmpty(str) || str.Length != 11 || !str.StartsWith("1"))
		{
			msg = "请输入正确的手机号";
			return false;
		}
		msg = string.Empty;
		return true;
	}

	public static bool CheckCode(string str, out string msg)
	{
		if (string.IsNullOrEmpty(str))
		{
			msg = "请输入验证码";
			return false;
		}
		msg = string.Empty;
		return true;
	}

	public static bool CheckPassword(string str, out string msg)
	{
		// Only the length (6 to 12) is checked, not the characters.
		if (string.IsNullOrEmpty(str) || str.Length < 6 || str.Length > 12)
		{
			msg = "请输入6~12位数字或字符";
			return false;
		}
		msg = string.Empty;
		return true;
	}

	
	/// <summary>
	/// Returns null when the password is accepted, otherwise the first error message. The checks
	/// run in order: empty, mismatch with the confirmation (skipped when pre_pwd is null), length
	/// 8, digits only, and finally an MD5 equal to LoginPassword.
	/// </summary>
	public static string CheckBankPassword(string password, string pre_pwd)
	{
		if(string.IsNullOrEmpty(password))
		{
			return "密码不能为空";
		}
		if(pre_pwd != null && password != pre_pwd)
		{
			return "两次输入密码不一致";
		}
		int len = password.Length;
		if(len != 8)
		{
			return "请输入8位数字密码";
		}
		for(int index = 0;index < len;index++)
		{
			if(password[index] < '0' || password[index] > '9')
			{
				return "密码含有非法字符";
			}
		}
		if(GameUtils.CalMD5(password) == LoginPassword)
		{
			return "密码不能与登录密码相同";
		}
		return null;
	}
}
