/*
 * Client-side store for invite data. SendInviteInfo sends two queries over HttpServer. Replies
 * fill mInviteList through InitInviteRecord, which may arrive as several appended batches, and the
 * per-config claim counts through InitTGMatchAward. IsTipTGMAward compares these against the
 * invite configs in FishConfig to tell whether any award is still claimable.
 */
using System;
using System.Collections.Generic;

public class TGMatchManager
{
	public static List<tagInviteRecord> mInviteList = new List<tagInviteRecord>();
	public static int mInviteNum;
	/// <summary>
	/// While true, the next record batch clears the list before adding. Both SendInviteInfo and the
	/// award reply set it back to true. So all record batches must arrive before the award reply; a
	/// batch that arrives after it would wipe the earlier batches.
	/// </summary>
	static bool __is_clear = true;
	static Dictionary<int, int> tgmatch_award = new Dictionary<int, int>();

	public static void SendInviteInfo()
	{
		SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_INVITE_RECORD,
			new CMD_GP_QueryInviteRecord
			{
				UserID = UserManager.UserID,
				szMachineID = GameUtils.GetMachineID(),
				LogonCode = UserManager.LogonCode,
			});
		SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_QUERY_INVITE_AWARD_RECORD,
			new CMD_GP_QueryInviteAwardRecord
			{
				UserID = UserManager.UserID,
				szMachineID = GameUtils.GetMachineID(),
				LogonCode = UserManager.LogonCode,
			});
		__is_clear = true;
	}

	public static void InitInviteRecord(CMD_GP_QueryInviteRecordRet cmd)
	{
		if(__is_clear)
		{
			mInviteList.Clear();
			__is_clear = false;
		}
		mInviteList.AddRange(cmd.RecordList);
	}

	public static void InitTGMatchAward(CMD_GP_QueryInviteAwardRecordRet cmd)
	{
		tgmatch_award.Clear();
		foreach(var item in cmd.ConfIDList)
		{
			// Add throws if the reply repeats a ConfID.
			tgmatch_award.Add((int)item.ConfID, (int)item.Times);
		}
		EventManager.Notifiy(GameEvent.Hall_TGMatchAward);
		__is_clear = true;
	}

	public static int GetTGAwardCount(int id)
	{
		if(tgmatch_award.ContainsKey(id))
		{
			return tgmatch_award[id];
		}
		return 0;
	}

	public static void AddTGAwardCount(int id, int count)
	{
		int val;
		if(tgmatch_award.TryGetValue(id, out val))
		{
			tgmatch_award[id] = val + count;
		}
		else
		{
			tgmatch_award.Add(id, count);
		}
	}

	public static bool IsTipTGMAward
	{
		get
		{
			int count;
			// Returns true as soon as any config has more earned claims than recorded claims.
			// Configs of unknown type are skipped.
			foreach(var item in SingleTon<FishConfig>.Instance.mInvites.Values)
			{
				if(!tgmatch_award.TryGetValue(item.ID, out count))
				{
					count = 0;
				}
				switch(item.Type)
				{
				case 1:
					// Type 1 counts whole groups of invitees: with Value0 5 and 12 invitees, 2
					// claims are earned, so a recorded count of 1 returns true.
					if(mInviteList.Count / item.Value0 > count)
					{
						return true;
					}
					break;
				case 2:
					// For types 2 to 4, each qualifying invitee uses up one recorded claim, and a
					// qualifying invitee left over returns true. For example, with a count of 2,
					// the third qualifying invitee does so.
					foreach(var tmp in mInviteList)
					{
						if(tmp.TotalRecharge >= item.Value0)
						{
							if(count > 0)
							{
								count--;
							}
							else
							{
								return true;
							}
						}
					}
					break;
				case 3:
					foreach(var tmp in mInviteList)
					{
						if(tmp.TotalTicket >= item.Value0)
						{
							if(count > 0)
							{
								count--;
							}
							else
							{
								return true;
							}
						}
					}
					break;
				case 4:
					foreach(var tmp in mInviteList)
					{
						if(tmp.VipLevel >= item.Value0)
						{
							if(count > 0)
							{
								count--;
							}
							else
							{
								return true;
							}
						}
					}
					break;
				}
			}
			return false;
		}
	}
}
