/*
 * Buys a shop item with gold. InitData shows the item and computes the largest affordable
 * quantity. The count buttons adjust the amount between 1 and that limit and update the total
 * cost. Confirm sends an item-use request with OperType 2, and the window closes when the server
 * reports success.
 */
using UnityEngine;

public class UI_Bagbuy : UILayer
{
	public UISprite mSprIcon;

	public UILabel mLbName;

	public UILabel mLbCost;

	public UILabel mLbCount;

	public UILabel mLbTotalGold;

	private ItemsVo vo_item;

	private int mMaxCount;

	private int mCount;

	public void InitData(ItemsVo vo)
	{
		this.vo_item = vo;
		this.mSprIcon.spriteName = this.vo_item.ItemIcon;
		this.mLbName.text = string.Format("道具名称：{0}", StringTable.GetString(this.vo_item.ItemName));
		this.mLbCost.text = string.Format("x{0}", this.vo_item.SalePrice);
		int num = (int)this.vo_item.SaleNum;
		// The limit is the smaller of SaleNum and the whole units the gold covers, but never below
		// 1. Example: 1000 gold at price 300 with SaleNum 10 gives 3. With 100 gold the result is
		// 0, which is raised to 1.
		this.mMaxCount = Mathf.Max(1, Mathf.Min(num, (int)(UserManager.UserGold / this.vo_item.SalePrice)));
		this.SetCount(1);
	}

	private void SetCount(int count)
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
		// The total shown is the count times the unit price, recomputed on every change.
		this.mLbTotalGold.text = string.Format("x{0}", this.mCount * this.vo_item.SalePrice);
	}

	private void OnNetHandle(NetCmdType type, NetCmdPack pack)
	{
		if (type != NetCmdType.SUB_GP_GAME_ITEM_USE)
		{
			return;
		}
		CMD_GP_GameItemUseRet cMD_GP_GameItemUseRet = pack.ToObj<CMD_GP_GameItemUseRet>();
		if (cMD_GP_GameItemUseRet.ResultCode == 0)
		{
			this.Close();
		}
	}

	public override void OnNodeLoad()
	{
		GameConfig.UpdateScale(this.mTf);
		// OnExit removes this handler with an equal delegate built from the same method and
		// instance.
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_GAME_ITEM_USE, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
	}

	public override void OnEnter()
	{
	}

	public override void OnExit()
	{
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_GAME_ITEM_USE, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
	}

	private void Buy()
	{
		// This check is needed because the floor of 1 on the limit can allow a quantity the player
		// cannot afford; in that case only a hint is shown.
		if (this.mCount * this.vo_item.SalePrice <= UserManager.UserGold)
		{
			Tools.ShowLoad("正在购买...", 6f);
			// Para is 0 here, unlike the gift flow, and ItemID is the item's config ID.
			HttpClient.Send<CMD_GP_GameItemUse>(NetCmdType.SUB_GP_GAME_ITEM_USE, new CMD_GP_GameItemUse
			{
				UserID = UserManager.UserID,
				OperType = 2,
				ItemID = this.vo_item.CfgID,
				ItemNum = (uint)this.mCount,
				Para = 0u,
				MachineID = GameUtils.GetMachineID(),
				LogonCode = UserManager.LogonCode
			});
		}
		else
		{
			Tools.MessageHint("金币不足");
		}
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
		case "btn_confirm":
			this.Buy();
			break;
		}
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
		case "item_spr_item":
			this.mSprIcon = tf.GetComponent<UISprite>();
			break;
		case "item_lb_name":
			this.mLbName = tf.GetComponent<UILabel>();
			break;
		case "item_lb_price":
			this.mLbCost = tf.GetComponent<UILabel>();
			break;
		case "lb_count":
			this.mLbCount = tf.GetComponent<UILabel>();
			break;
		case "lb_price":
			this.mLbTotalGold = tf.GetComponent<UILabel>();
			break;
		}
	}
}
