/*
 * Shows a recharge-rebate event with three item tabs plus a rules tab. InitData builds one row per
 * red task configured in FishConfig. Type 1 goes to the task tab, type 2 to the pay tab and every
 * other type to the rank tab. It marks rows whose IDs appear in the server's TaskList and attaches
 * rank lists. SetMenu shows one tab at a time. When an award reply succeeds, OnNetHandle marks the
 * row as received, refreshes the tab tips and reports through HBZBManager whether any row is still
 * finished.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Czfl : UILayer
{
	/// <summary>
	/// Vertical spacing between stacked rows. It is also used to offset the first row by half its
	/// height.
	/// </summary>
	private int ItemHeight = 98;

	public GameObject[] mMenuSelect = new GameObject[4];

	public GameObject[] mMenuNormal = new GameObject[4];

	/// <summary>
	/// Tip markers for the task, pay and rank tabs. Each shows when any row in its tab reports
	/// IsFinish.
	/// </summary>
	public GameObject[] mTips = new GameObject[3];

	public UILabel mLbTime;

	public Item_Czfl item_task;

	public Item_Czfl item_pay;

	public Item_Czfl item_rank;

	/// <summary>
	/// Every row in config order. The three tab lists hold the same row objects, split by type.
	/// </summary>
	private List<Item_Czfl> mAllList = new List<Item_Czfl>();

	private List<Item_Czfl> mTaskList = new List<Item_Czfl>();

	private List<Item_Czfl> mPayList = new List<Item_Czfl>();

	private List<Item_Czfl> mRankList = new List<Item_Czfl>();

	public GameObject mInfoRule;

	public UIScrollView mScrollView;

	public UILabel mLbTip;

	public void InitData(CMD_GP_RebateRet cmd)
	{
		this.mLbTime.text = string.Format("活动时间: [ffea00]{0:yyyy.MM.dd} - {1:yyyy.MM.dd}", TimeManager.ToDate((double)cmd.StartTime), TimeManager.ToDate((double)cmd.EndTime));
		Dictionary<int, bool> dictionary = new Dictionary<int, bool>();
		Dictionary<int, tagRedTaskRank[]> dictionary2 = new Dictionary<int, tagRedTaskRank[]>();
		int[] taskList = cmd.TaskList;
		for (int i = 0; i < taskList.Length; i++)
		{
			int key = taskList[i];
			// The set of task IDs listed by the server. Add throws if an ID repeats.
			dictionary.Add(key, true);
		}
		tagRedTaskRecord[] rankList = cmd.RankList;
		for (int j = 0; j < rankList.Length; j++)
		{
			tagRedTaskRecord tagRedTaskRecord = rankList[j];
			// Maps each rank record's task ID to its ranking entries, so each task ID must also
			// appear only once here.
			dictionary2.Add(tagRedTaskRecord.TaskID, tagRedTaskRecord.RankList);
		}
		bool[] array = new bool[3];
		for (int k = 0; k < array.Length; k++)
		{
			array[k] = false;
		}
		using (Dictionary<int, RedTaskVo>.ValueCollection.Enumerator enumerator = SingleTon<FishConfig>.Instance.mRedTasks.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				RedTaskVo vo = enumerator.Current;
				if (vo.Type == 1)
				{
					Item_Czfl item_Czfl = base.AddItem<Item_Czfl>(this.item_task, this.mScrollView.transform);
					// Type 1 rows are measured against cmd.Ticket and type 2 rows against
					// cmd.Recharge. The third argument says whether the server listed the task ID.
					item_Czfl.InitData(vo, cmd.Ticket, dictionary.ContainsKey(vo.ID), null);
					if (!array[0] && item_Czfl.IsFinish)
					{
						array[0] = true;
					}
					this.mTaskList.Add(item_Czfl);
					this.mAllList.Add(item_Czfl);
				}
				else if (vo.Type == 2)
				{
					Item_Czfl item_Czfl = base.AddItem<Item_Czfl>(this.item_pay, this.mScrollView.transform);
					item_Czfl.InitData(vo, cmd.Recharge, dictionary.ContainsKey(vo.ID), null);
					if (!array[1] && item_Czfl.IsFinish)
					{
						array[1] = true;
					}
					this.mPayList.Add(item_Czfl);
					this.mAllList.Add(item_Czfl);
				}
				else
				{
					Item_Czfl item_Czfl = base.AddItem<Item_Czfl>(this.item_rank, this.mScrollView.transform);
					tagRedTaskRank[] ranks;
					// Rank tasks missing from the server's records get null, and the row receives
					// that as its ranks.
					if (!dictionary2.TryGetValue(vo.ID, out ranks))
					{
						ranks = null;
					}
					item_Czfl.InitData(vo, cmd.Ticket, dictionary.ContainsKey(vo.ID), ranks);
					if (!array[2] && item_Czfl.IsFinish)
					{
						array[2] = true;
					}
					this.mRankList.Add(item_Czfl);
					this.mAllList.Add(item_Czfl);
				}
			}
		}
		for (int l = 0; l < this.mTips.Length; l++)
		{
			this.mTips[l].SetActive(array[l]);
		}
		// Y of the first row: half the clip height minus half a row, so the top row sits at the
		// panel's top edge. With a 500-unit clip, 250 - 49 = 201, the second row is at 103 and the
		// third at 5. Every tab starts at this same y, since only one tab's rows are visible at a
		// time.
		float num = this.mScrollView.GetComponent<UIPanel>().baseClipRegion.w * 0.5f - (float)this.ItemHeight * 0.5f;
		// Each pass moves the smallest remaining SortVal into slot m and then positions that row.
		// Rows are therefore placed in ascending SortVal order as the sort proceeds.
		for (int m = 0; m < this.mTaskList.Count; m++)
		{
			for (int n = m + 1; n < this.mTaskList.Count; n++)
			{
				if (this.mTaskList[m].SortVal > this.mTaskList[n].SortVal)
				{
					Item_Czfl item_Czfl = this.mTaskList[m];
					this.mTaskList[m] = this.mTaskList[n];
					this.mTaskList[n] = item_Czfl;
				}
			}
			this.mTaskList[m].mTf.localPosition = new Vector3(0f, num - (float)(this.ItemHeight * m));
		}
		for (int num2 = 0; num2 < this.mPayList.Count; num2++)
		{
			for (int num3 = num2 + 1; num3 < this.mPayList.Count; num3++)
			{
				if (this.mPayList[num2].SortVal > this.mPayList[num3].SortVal)
				{
					Item_Czfl item_Czfl = this.mPayList[num2];
					this.mPayList[num2] = this.mPayList[num3];
					this.mPayList[num3] = item_Czfl;
				}
			}
			this.mPayList[num2].mTf.localPosition = new Vector3(0f, num - (float)(this.ItemHeight * num2));
		}
		// Rank rows are not sorted; they keep the order the config dictionary enumerates.
		for (int num4 = 0; num4 < this.mRankList.Count; num4++)
		{
			this.mRankList[num4].mTf.localPosition = new Vector3(0f, num - (float)(this.ItemHeight * num4));
		}
		// The window opens on the task tab.
		this.SetMenu(0);
	}

	/// <summary>
	/// Indexes 0–2 show one tab's rows, and 3 shows only the rules panel. The matching tip text is
	/// set, and the scroll view is reset so the new tab starts at its top.
	/// </summary>
	public void SetMenu(int index)
	{
		for (int i = 0; i < this.mMenuSelect.Length; i++)
		{
			this.mMenuSelect[i].SetActive(index == i);
			this.mMenuNormal[i].SetActive(index != i);
		}
		foreach (Item_Czfl current in this.mTaskList)
		{
			current.mObj.SetActive(index == 0);
		}
		foreach (Item_Czfl current2 in this.mPayList)
		{
			current2.mObj.SetActive(index == 1);
		}
		foreach (Item_Czfl current3 in this.mRankList)
		{
			current3.mObj.SetActive(index == 2);
		}
		this.mInfoRule.SetActive(index == 3);
		switch (index)
		{
		case 0:
			this.mLbTip.text = StringTable.GetString("Tip_165");
			break;
		case 1:
			this.mLbTip.text = StringTable.GetString("Tip_166");
			break;
		case 2:
			this.mLbTip.text = StringTable.GetString("Tip_167");
			break;
		default:
			this.mLbTip.text = StringTable.GetString("Tip_170");
			break;
		}
		this.mScrollView.ResetPosition();
	}

	/// <summary>
	/// Recomputes the three tab markers from the current IsFinish values, using the same rule as
	/// InitData.
	/// </summary>
	private void RefershTip()
	{
		bool active = false;
		foreach (Item_Czfl current in this.mTaskList)
		{
			if (current.IsFinish)
			{
				active = true;
				break;
			}
		}
		this.mTips[0].SetActive(active);
		active = false;
		foreach (Item_Czfl current2 in this.mPayList)
		{
			if (current2.IsFinish)
			{
				active = true;
				break;
			}
		}
		this.mTips[1].SetActive(active);
		active = false;
		foreach (Item_Czfl current3 in this.mRankList)
		{
			if (current3.IsFinish)
			{
				active = true;
				break;
			}
		}
		this.mTips[2].SetActive(active);
	}

	private void OnNetHandle(NetCmdType type, NetCmdPack pack)
	{
		if (type != NetCmdType.SUB_GP_REBATE_AWARD)
		{
			return;
		}
		Tools.HideLoad();
		CMD_GP_RebateAwardRet cMD_GP_RebateAwardRet = pack.ToObj<CMD_GP_RebateAwardRet>();
		if (cMD_GP_RebateAwardRet.ResultCode == 0)
		{
			bool isShowTip = false;
			foreach (Item_Czfl current in this.mAllList)
			{
				// Only the row with the awarded TaskID changes. Type 3 rows also add the player to
				// their rank list.
				if (current.vo.ID == cMD_GP_RebateAwardRet.TaskID)
				{
					current.SetGetState(true);
					if (current.vo.Type == 3)
					{
						current.AddSelfToRank();
					}
				}
				// The scan continues past the matched row, so the flag reflects every row's state
				// after the update.
				if (!isShowTip && current.IsFinish)
				{
					isShowTip = true;
				}
			}
			HBZBManager.SetIsShowTip(isShowTip);
			this.RefershTip();
		}
	}

	public override void OnNodeLoad()
	{
		GameConfig.UpdateScale(this.mTf);
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_REBATE_AWARD, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
	}

	public override void OnEnter()
	{
	}

	public override void OnExit()
	{
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_REBATE_AWARD, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
	}

	public override void OnButtonClick(GameObject obj)
	{
		string name = obj.name;
		switch (name)
		{
		case "btn_close":
			this.Close();
			break;
		case "menu_task":
			this.SetMenu(0);
			break;
		case "menu_pay":
			this.SetMenu(1);
			break;
		case "menu_rank":
			this.SetMenu(2);
			break;
		case "menu_rule":
			this.SetMenu(3);
			break;
		}
	}

	/// <summary>
	/// Fills the fixed-size arrays by node name. SetMenu and the tip loops index every slot, so
	/// each of these nodes must be present.
	/// </summary>
	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
		case "lb_time":
			this.mLbTime = tf.GetComponent<UILabel>();
			break;
		case "menu_task_select":
			this.mMenuSelect[0] = tf.gameObject;
			break;
		case "menu_pay_select":
			this.mMenuSelect[1] = tf.gameObject;
			break;
		case "menu_rank_select":
			this.mMenuSelect[2] = tf.gameObject;
			break;
		case "menu_rule_select":
			this.mMenuSelect[3] = tf.gameObject;
			break;
		case "menu_task":
			this.mMenuNormal[0] = tf.gameObject;
			break;
		case "menu_pay":
			this.mMenuNormal[1] = tf.gameObject;
			break;
		case "menu_rank":
			this.mMenuNormal[2] = tf.gameObject;
			break;
		case "menu_rule":
			this.mMenuNormal[3] = tf.gameObject;
			break;
		case "tip_task":
			this.mTips[0] = tf.gameObject;
			break;
		case "tip_pay":
			this.mTips[1] = tf.gameObject;
			break;
		case "tip_rank":
			this.mTips[2] = tf.gameObject;
			break;
		case "item_task":
			this.item_task = base.BindItem<Item_Czfl>(tf);
			this.item_task.mObj.SetActive(false);
			break;
		case "item_pay":
			this.item_pay = base.BindItem<Item_Czfl>(tf);
			this.item_pay.mObj.SetActive(false);
			break;
		case "item_rank":
			this.item_rank = base.BindItem<Item_Czfl>(tf);
			this.item_rank.mObj.SetActive(false);
			break;
		case "info_rule":
			this.mInfoRule = tf.gameObject;
			break;
		case "scrollview":
			this.mScrollView = tf.GetComponent<UIScrollView>();
			break;
		case "lb_tip":
			this.mLbTip = tf.GetComponent<UILabel>();
			break;
		}
	}
}
