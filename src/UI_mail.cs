/*
 * Shows the player's mail as a scrollable list beside a detail pane for the selected mail, with up
 * to four attachments and a claim button. OnNodeLoad registers for the query and operate replies,
 * hides the layer behind a loading indicator and sends the query. The query reply calls InitData,
 * which builds one row per entry in MailManager.msg_MailInfo.MailNumList, selects the first row
 * and reveals the layer. Selecting an unread mail sends an operate request of type 0, and the
 * claim button sends type 1. OnNetHandle matches each successful operate reply to its row by
 * MailID and refreshes that row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_mail : UILayer
{
	public GameObject mItemMenu;
	public UIScrollView mScrollView;
	public GameObject mObjNonTip;
	public GameObject mObjMailInfo;
	public UILabel mLbTime;
	public UIScrollView mScrollViewInfo;
	public UILabel mLbInfo;
	public GameObject mBtnGet;
	public BoxCollider mBoxGet;
	public UISprite mSprGet;
	public UILabel mLbLingQu;
	public UILabel mLbYiLing;

	/// <summary>
	/// Slots are bound by OnNodeAsset from award_1 to award_4, so a mail with more than four items
	/// shows only its first four.
	/// </summary>
	public UI_mail.Item_Item[] mAwards = new UI_mail.Item_Item[4];

	/// <summary>
	/// Rows in display order; a row's index times ItemHeight gives its vertical offset.
	/// </summary>
	private List<Item_mail> mItemList = new List<Item_mail>();

	private int ItemHeight = 82;

	/// <summary>
	/// The row whose mail the detail pane shows, or null when there is none; only SelectMail
	/// assigns it.
	/// </summary>
	private Item_mail mSelectItem;

	public void InitData()
	{
		// Rows are appended to mItemList, so a second call adds rows after the existing ones
		// instead of replacing them.
		for (int i = 0; i < MailManager.msg_MailInfo.MailNumList.Length; i++)
		{
			Item_mail item_mail = this.AddItem<Item_mail>(this.mItemMenu, this.mScrollView.transform);
			item_mail.InitData(this, MailManager.msg_MailInfo.MailNumList[i]);
			// Each row sits one ItemHeight below the last: the third row is placed while Count is
			// 2, giving y = -164.
			item_mail.mTf.localPosition = new Vector3(0f, (float)(-(float)this.ItemHeight * this.mItemList.Count));
			this.mItemList.Add(item_mail);
		}
		// With no mail, SelectMail(null) shows the non_tip object in place of the detail pane.
		if (this.mItemList.Count > 0)
			this.SelectMail(this.mItemList[0]);
		else
			this.SelectMail(null);
		// The layer was hidden in OnNodeLoad while the query ran, and it is shown only once the
		// rows exist.
		Tools.HideLoad();
		this.gameObject.SetActive(true);
	}

	public void SelectMail(Item_mail item)
	{
		// The old highlight is cleared before the field is replaced, so at most one row is marked
		// as selected.
		if (this.mSelectItem != null)
			this.mSelectItem.SetSelect(false);
		this.mSelectItem = item;
		if (this.mSelectItem != null)
		{
			this.mObjNonTip.SetActive(false);
			this.mObjMailInfo.SetActive(true);
			this.mSelectItem.SetSelect(true);
			tagMailInfo msg_info = this.mSelectItem.msg_info;
			this.mLbTime.text = TimeManager.ToDateStr(msg_info.CreateTime, "yyyy-MM-dd HH:mm:ss");
			this.mLbInfo.text = msg_info.Context;
			// A vertical drag amount of 0 moves the content view to its start, so a new mail is
			// not shown at the previous scroll offset.
			this.mScrollViewInfo.SetDragAmount(0.5f, 0f, false);
			// Unread mail is reported with operate type 0, and the reply reaches OnNetHandle,
			// which refreshes the row.
			if (msg_info.ReadFlag == (byte)0)
				SingleTon<HttpServer>.Instance.Send<CMD_GP_OperateMail>(NetCmdType.SUB_GP_OPERATE_MAIL, new CMD_GP_OperateMail
				{
					UserID = UserManager.UserID,
					MailID = this.mSelectItem.msg_info.MailID,
					Type = 0,
					szMachineID = GameUtils.GetMachineID(),
					LogonCode = UserManager.LogonCode
				});
			if (msg_info.ItemList.Length > 0)
			{
				for (int i = 0; i < this.mAwards.Length; i++)
				{
					// ItemNumList is read at the same index as ItemList, so the two arrays are
					// treated as pairs.
					if (msg_info.ItemList.Length > i)
					{
						this.mAwards[i].gameObject.SetActive(true);
						this.mAwards[i].InitData(msg_info.ItemList[i], msg_info.ItemNumList[i]);
					}
					else
						this.mAwards[i].gameObject.SetActive(false);
				}
				this.mBtnGet.SetActive(true);
				// GetFlag 1 puts the button in the same greyed, collider-disabled state that a
				// successful claim reply sets in OnNetHandle.
				if (msg_info.GetFlag == (byte)1)
				{
					this.mSprGet.IsGray = true;
					this.mLbLingQu.gameObject.SetActive(false);
					this.mLbYiLing.gameObject.SetActive(true);
					this.mBoxGet.enabled = false;
				}
				else
				{
					this.mSprGet.IsGray = false;
					this.mLbLingQu.gameObject.SetActive(true);
					this.mLbYiLing.gameObject.SetActive(false);
					this.mBoxGet.enabled = true;
				}
			}
			else
			{
				// Without attachments, all four slots and the claim button are hidden.
				for (int i = 0; i < this.mAwards.Length; i++)
				{
					this.mAwards[i].gameObject.SetActive(false);
				}
				this.mBtnGet.SetActive(false);
			}
		}
		else
		{
			this.mObjNonTip.SetActive(true);
			this.mObjMailInfo.SetActive(false);
		}
	}

	/// <summary>
	/// Handles both events registered in OnNodeLoad; an operate reply is acted on only when
	/// ResultCode is 0, and any other result is ignored.
	/// </summary>
	private void OnNetHandle(NetCmdType type, NetCmdPack pack)
	{
		switch (type)
		{
		case NetCmdType.SUB_GP_QUERY_MAIL:
			this.InitData();
			break;
		case NetCmdType.SUB_GP_OPERATE_MAIL:
			CMD_GP_OperateMailRet cMD_GP_OperateMailRet = pack.ToObj<CMD_GP_OperateMailRet>();
			if (cMD_GP_OperateMailRet.ResultCode == 0)
			{
				Item_mail item_mail = null;
				using (List<Item_mail>.Enumerator enumerator = this.mItemList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Item_mail current = enumerator.Current;
						if (current.msg_info.MailID == cMD_GP_OperateMailRet.MailID)
						{
							item_mail = current;
							break;
						}
					}
				}
				// A reply whose MailID matches no row is dropped.
				if (!(item_mail != null))
				{
					return;
				}
				if (cMD_GP_OperateMailRet.Type == 0)
				{
					// Type 0 re-applies the row's current selection state rather than changing
					// which row is selected.
					item_mail.SetSelect(this.mSelectItem == item_mail);
				}
				else if (cMD_GP_OperateMailRet.Type == 1)
				{
					// Type 1 marks the row as claimed.
					item_mail.SetGet(true);
					item_mail.SetSelect(this.mSelectItem == item_mail);
					// The claim button belongs to the mail on show, which may be another by now.
					if (this.mSelectItem == item_mail)
					{
						this.mSprGet.IsGray = true;
						this.mLbLingQu.gameObject.SetActive(false);
						this.mLbYiLing.gameObject.SetActive(true);
						this.mBoxGet.enabled = false;
					}
				}
			}
			break;
		}
	}

	public override void OnNodeLoad()
	{
		// The layer is scaled by 1.5 whenever GameConfig.IsUI720 is false.
		if (!GameConfig.IsUI720)
			base.transform.localScale = Vector3.one * 1.5f;
		// Registering before the query is sent means the handler is in place when the reply is
		// dispatched.
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_QUERY_MAIL, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_OPERATE_MAIL, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
		this.gameObject.SetActive(false);
		// The indicator is given 5 seconds; InitData hides it once the query reply arrives.
		Tools.ShowLoad("拉取中...", 5f);
		SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryMail>(NetCmdType.SUB_GP_QUERY_MAIL, new CMD_GP_QueryMail
		{
			UserID = UserManager.UserID,
			szMachineID = GameUtils.GetMachineID(),
			LogonCode = UserManager.LogonCode
		});
	}

	public override void OnEnter()
	{
	}

	public override void OnExit()
	{
		// Removes the two registrations made in OnNodeLoad.
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_QUERY_MAIL, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_OPERATE_MAIL, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
	}

	public override void OnButtonClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "btn_close":
		{
			this.Close();
			break;
		}
		case "btn_get":
		{
			Tools.ShowLoad("领取中...", 5f);
			// Claims the selected mail's attachments with operate type 1; on success OnNetHandle
			// updates the row and, if that mail is still on show, the button.
			SingleTon<HttpServer>.Instance.Send<CMD_GP_OperateMail>(NetCmdType.SUB_GP_OPERATE_MAIL, new CMD_GP_OperateMail
			{
				UserID = UserManager.UserID,
				MailID = this.mSelectItem.msg_info.MailID,
				Type = 1,
				szMachineID = GameUtils.GetMachineID(),
				LogonCode = UserManager.LogonCode
			});
			break;
		}
		}
	}

	/// <summary>
	/// award_1 to award_4 map to mAwards slots 0 to 3, and btn_get supplies the button object
	/// together with its collider and sprite.
	/// </summary>
	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
		case "item_menu":
		{
			this.mItemMenu = tf.gameObject;
			// The row template stays hidden and serves only as the source passed to AddItem.
			this.mItemMenu.SetActive(false);
			break;
		}
		case "scrollview_menu":
		{
			this.mScrollView = tf.GetComponent<UIScrollView>();
			break;
		}
		case "non_tip":
		{
			this.mObjNonTip = tf.gameObject;
			break;
		}
		case "mail_info":
		{
			this.mObjMailInfo = tf.gameObject;
			break;
		}
		case "lb_time":
		{
			this.mLbTime = tf.GetComponent<UILabel>();
			break;
		}
		case "scrollview_info":
		{
			this.mScrollViewInfo = tf.GetComponent<UIScrollView>();
			break;
		}
		case "lb_info":
		{
			this.mLbInfo = tf.GetComponent<UILabel>();
			break;
		}
		case "award_1":
		{
			this.mAwards[0] = this.BindItem<UI_mail.Item_Item>(tf.gameObject);
			break;
		}
		case "award_2":
		{
			this.mAwards[1] = this.BindItem<UI_mail.Item_Item>(tf.gameObject);
			break;
		}
		case "award_3":
		{
			this.mAwards[2] = this.BindItem<UI_mail.Item_Item>(tf.gameObject);
			break;
		}
		case "award_4":
		{
			this.mAwards[3] = this.BindItem<UI_mail.Item_Item>(tf.gameObject);
			break;
		}
		case "btn_get":
		{
			this.mBtnGet = tf.gameObject;
			this.mBoxGet = tf.GetComponent<BoxCollider>();
			this.mSprGet = tf.GetComponent<UISprite>();
			break;
		}
		case "lb_lingqu":
		{
			this.mLbLingQu = tf.GetComponent<UILabel>();
			break;
		}
		case "lb_yiling":
		{
			this.mLbYiLing = tf.GetComponent<UILabel>();
			break;
		}
		}
	}

	/// <summary>
	/// One attachment slot, showing an item icon and count; clicking the icon opens item info at
	/// the slot's position.
	/// </summary>
	public class Item_Item : UIItem
	{
		public UISprite mSprIcon;

		public UILabel mLbNum;

		public ItemsVo vo;

		public int mCount;

		public void InitData(uint id, uint num)
		{
			// The item config is looked up by id, and the uint count is stored as an int for
			// BagManager.
			this.vo = StaticMn.TryGet(SingleTon<FishConfig>.Instance.Itemconf, id);
			this.mCount = (int)num;

			BagManager.SetItemInfo(this.mSprIcon, this.mLbNum, this.vo, this.mCount);
		}

		public override void OnButtonClick(GameObject obj)
		{
			if (obj.name == "item_spr_icon")
				BagManager.ShowItemInfo(this.mTf.position, this.vo, this.mCount);
		}

		public override void OnNodeAsset(string name, Transform tf)
		{
			// Only item_spr_icon and item_lb_num are bound, and all other node names are ignored.
			if (name != null)
			{
				if (!(name == "item_spr_icon"))
				{
					if (name == "item_lb_num")
					{
						this.mLbNum = tf.GetComponent<UILabel>();
					}
				}
				else
				{
					this.mSprIcon = tf.GetComponent<UISprite>();
				}
			}
		}
	}
}
