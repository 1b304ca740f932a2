/*
 * Queues reward pages in static lists and shows them one at a time in this popup. ShowGift turns a
 * gift record into award entries, ShowData splits them into pages of at most five, and ShowAward
 * opens the next page when no popup is open or when the current one exits. When the queue is empty
 * on exit, the registered exit callbacks run once and are cleared.
 */
using System;
using System.Collections.Generic;
using RenbeRa.Mime;
using UnityEngine;
using CyveTor.Json;

public class UI_GetAward : UILayer
{
	/// <summary>
	/// Parallel queues: tip_list[i] is the caption for page award_list[i], and both are added and
	/// removed together.
	/// </summary>
	private static List<string> tip_list = new List<string>();

	private static List<List<AwardInfo>> award_list = new List<List<AwardInfo>>();

	/// <summary>
	/// Callbacks run once after the last queued page closes, then the list is cleared.
	/// </summary>
	private static List<VoidCall> call_list = new List<VoidCall>();

	public GameObject mBtnBG;

	public UIGrid mGridItem;

	public Item_GetAward mItemAward;

	public Transform mTfEffContent;

	public GameObject mItemEff;

	public UILabel mLbTick;

	public GameObject mBtnOK;

	public UILabel mLbBtnOK;

	/// <summary>
	/// Seconds left before auto-close, shown on the OK button, counting from 5 down to 0.
	/// </summary>
	private int mDownCount = 5;

	private float __time;

	/// <summary>
	/// Each positive amount field becomes one entry with a fixed item id. MemberItem and Launcher
	/// hold item ids and count as one each. Items pairs by index with ItemNum, skipping zero ids.
	/// </summary>
	public static void ShowGift(string tip, GiftVo db_gift)
	{
		List<AwardInfo> list = new List<AwardInfo>();
		if (db_gift.GoldNum > 0)
		{
			list.Add(new AwardInfo
			{
				vo_item = StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, 2001u),
				count = db_gift.GoldNum
			});
		}
		if (db_gift.PhonefareNum > 0)
		{
			list.Add(new AwardInfo
			{
				vo_item = StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, 2027u),
				count = db_gift.PhonefareNum
			});
		}
		if (db_gift.VIPNum > 0)
		{
			list.Add(new AwardInfo
			{
				vo_item = StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, 2003u),
				count = db_gift.VIPNum
			});
		}
		if (db_gift.MemberItem > 0)
		{
			list.Add(new AwardInfo
			{
				vo_item = StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, (uint)db_gift.MemberItem),
				count = 1
			});
		}
		if (db_gift.Launcher > 0)
		{
			list.Add(new AwardInfo
			{
				vo_item = StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, (uint)db_gift.Launcher),
				count = 1
			});
		}
		if (db_gift.Items != null)
		{
			for (int i = 0; i < db_gift.Items.Length; i++)
			{
				if (db_gift.Items[i] != 0)
				{
					list.Add(new AwardInfo
					{
						vo_item = StaticMn.TryGet<uint, ItemsVo>(SingleTon<FishConfig>.Instance.Itemconf, (uint)db_gift.Items[i]),
						count = db_gift.ItemNum[i]
					});
				}
			}
		}
		ShowData(tip, list);
	}

	public static void ShowData(string tip, List<AwardInfo> db_item_list)
	{
		// Cuts full pages of five off the front: 12 entries give pages of 5, 5 and 2, and exactly
		// 10 give 5 and 5. The passed list itself shrinks and is queued as the last page, even
		// when it is empty.
		while (db_item_list.Count > 5)
		{
			List<AwardInfo> list = new List<AwardInfo>();
			for (int i = 0; i < 5; i++)
			{
				list.Add(db_item_list[0]);
				db_item_list.RemoveAt(0);
			}
			tip_list.Add(tip);
			award_list.Add(list);
		}
		tip_list.Add(tip);
		award_list.Add(db_item_list);
		// Only starts showing when no popup is open; otherwise the open popup's OnExit picks this
		// page up.
		if (UI.GetUI<UI_GetAward>() == null)
		{
			ShowAward();
		}
	}

	public static void AddExitCall(VoidCall call)
	{
		call_list.Add(call);
	}

	private static void ShowAward()
	{
		if (award_list.Count > 0)
		{
			UI.EnterUI<UI_GetAward>(GameEnum.All).InitData(tip_list[0], award_list[0]);
			tip_list.RemoveAt(0);
			award_list.RemoveAt(0);
		}
		else if (call_list.Count > 0)
		{
			foreach (VoidCall call in call_list)
			{
				call();
			}
			call_list.Clear();
		}
	}

	public void InitData(string tip, List<AwardInfo> db_item_list)
	{
		if (!string.IsNullOrEmpty(tip))
		{
			mLbTick.text = tip;
		}
		else
		{
			mLbTick.text = string.Empty;
		}
		List<Item_GetAward> list = new List<Item_GetAward>();
		foreach (AwardInfo item in db_item_list)
		{
			Item_GetAward item_GetAward = UnityEngine.Object.Instantiate<Item_GetAward>(mItemAward, mGridItem.transform);
			item_GetAward.gameObject.SetActive(value: true);
			item_GetAward.InitData(item.vo_item, item.count, true);
			list.Add(item_GetAward);
		}
		// The template is hidden only after cloning so the clones stay active. Reposition must run
		// before the effects are placed, since each effect copies its item's final world position.
		mItemAward.gameObject.SetActive(value: false);
		mGridItem.Reposition();
		foreach (Item_GetAward item2 in list)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(mItemEff, mTfEffContent);
			gameObject.SetActive(value: true);
			gameObject.transform.position = item2.transform.position;
		}
		mItemEff.SetActive(value: false);
		RefershBtnText();
	}

	private void RefershBtnText()
	{
		mLbBtnOK.text = $"确定({mDownCount}s)";
	}

	private void Update()
	{
		if (mDownCount >= 0)
		{
			__time += Time.deltaTime;
			// Fires once a second: the label starts at 5s and reaches 0s after five seconds, and
			// the sixth tick closes the popup.
			if (!(__time < 1f))
			{
				__time = 0f;
				if (mDownCount > 0)
				{
					mDownCount--;
					RefershBtnText();
				}
				else
				{
					Close();
				}
			}
		}
	}

	public override void OnNodeLoad()
	{
		if (!GameConfig.IsUI720)
		{
			// Scales the layout up 1.5 times when the IsUI720 flag is off.
			mTf.localScale = Vector3.one * 1.5f;
		}
	}

	public override void OnEnter()
	{
		AudioManager.PlayAudio(GameEnum.All, SingleTon<FishConfig>.Instance.AudioConf.GetCheer, false, 1f);
	}

	public override void OnExit()
	{
		// Shows the next queued page, or runs the exit callbacks when no page is left.
		ShowAward();
	}

	public override void OnDesObj()
	{
		StopAllCoroutines();
		AudioManager.PlayAudio(GameEnum.All, SingleTon<FishConfig>.Instance.AudioConf.GetReward, false, 1f);
		Transform transform = base.transform.Find("bg");
		Transform transform2 = base.transform.Find("scale");
		// The fade and shrink take num seconds, and the object is destroyed after the same delay
		// so the tweens can finish.
		float num = 0.3f;
		if (transform != null)
		{
			TweenAlpha.Begin(transform.gameObject, num, 0f);
		}
		if (transform2 != null)
		{
			TweenScale.Begin(transform2.gameObject, num, Vector3.zero);
		}
		UnityEngine.Object.Destroy(base.gameObject, num);
	}

	public override void OnButtonClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "spr_bg":
		case "btn_ok":
			Close();
			break;
		}
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		// Binds named child nodes to the fields above.
		switch (name)
		{
		case "spr_bg":
			mBtnBG = tf.gameObject;
			break;
		case "grid_item":
			mGridItem = tf.GetComponent<UIGrid>();
			break;
		case "item_info":
			mItemAward = tf.GetComponent<Item_GetAward>();
			break;
		case "eff_content":
			mTfEffContent = tf;
			break;
		case "item_eff":
			mItemEff = tf.gameObject;
			break;
		case "lb_tick":
			mLbTick = tf.GetComponent<UILabel>();
			break;
		case "btn_ok":
			mBtnOK = tf.gameObject;
			break;
		case "lb_btn_ok":
			mLbBtnOK = tf.GetComponent<UILabel>();
			break;
		}
	}
}
