/*
 * Renames the player using a rename card. InitData records the card's ID and code, and the modify
 * button validates the input and sends the request. The result comes back as a ChangeNickName game
 * event, read from BagManager. On success the code updates the cached nickname, tells the hall to
 * refresh user info, requests fresh bag data and closes. The server's message is shown whether or
 * not the rename succeeded.
 */
using LuaInterface;
using UnityEngine;

public class UI_ChangeNickName : UILayer
{
	public UIInput mNickaName;

	private VoidCall OnOkEvent;

	private uint mCardId;

	private string mItemCode;

	public override void OnEnter()
	{
	}

	/// <summary>
	/// A null item leaves the card ID at 0 and the code null, so CheckInput later refuses with the
	/// no-card message.
	/// </summary>
	public void InitData(BagItemInfo item)
	{
		if (item != null)
		{
			this.mCardId = item.itemId;
			this.mItemCode = item.mItemCode;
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
		case "btn_modify":
			if (this.CheckInput())
			{
				CMD_GP_ChangeNickName cMD_GP_ChangeNickName = new CMD_GP_ChangeNickName();
				cMD_GP_ChangeNickName.ItemCode = this.mItemCode;
				cMD_GP_ChangeNickName.ItemID = this.mCardId;
				cMD_GP_ChangeNickName.LogonCode = UserManager.LogonCode;
				cMD_GP_ChangeNickName.MachineID = GameUtils.GetMachineID();
				cMD_GP_ChangeNickName.UserID = UserManager.UserID;
				cMD_GP_ChangeNickName.NickName = this.mNickaName.value;
				SingleTon<HttpServer>.Instance.Send<CMD_GP_ChangeNickName>(NetCmdType.SUB_GP_CHANGE_NICKNAME, cMD_GP_ChangeNickName);
			}
			break;
		}
	}

	public override void OnNodeLoad()
	{
		if (!GameConfig.IsUI720)
		{
			base.transform.localScale = Vector3.one * 1.5f;
		}
		// The matching unregister in OnExit uses an equal delegate built from the same method and
		// instance.
		EventManager.RegisterEvent(GameEvent.ChangeNickName, new VoidCall<GameEvent, object>(this.EventHandle));
	}

	public override void OnExit()
	{
		EventManager.UnRegisterEvent(GameEvent.ChangeNickName, new VoidCall<GameEvent, object>(this.EventHandle));
	}

	private void EventHandle(GameEvent type, object obj)
	{
		if (type != GameEvent.ChangeNickName)
		{
			return;
		}
		// The result is read from BagManager rather than from the event argument.
		if (BagManager.mChangeNickNameResult.ResultCode == 0)
		{
			UserManager.NickName = BagManager.mChangeNickNameResult.NickName;
			EventManager.Notifiy(GameEvent.Hall_UserInfoChange, null);
			// After a success the bag is re-queried so its contents match the server.
			CMD_GP_QueryBagInfo cMD_GP_QueryBagInfo = new CMD_GP_QueryBagInfo();
			cMD_GP_QueryBagInfo.MachineID = GameUtils.GetMachineID();
			cMD_GP_QueryBagInfo.UserID = UserManager.UserID;
			cMD_GP_QueryBagInfo.LogonCode = UserManager.LogonCode;
			SingleTon<HttpServer>.Instance.Send<CMD_GP_QueryBagInfo>(NetCmdType.SUB_GP_QUERY_BAG_INFO, cMD_GP_QueryBagInfo);
			this.Close();
		}
		// Runs for both outcomes; on success it runs after Close.
		MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox(BagManager.mChangeNickNameResult.DescribeString, 0f);
	}

	/// <summary>
	/// Checks three things in order: the name is not empty, its length from Tools.GetStrByteLen is
	/// at most 16, and a rename card is present. The first failure shows its message and blocks the
	/// request.
	/// </summary>
	private bool CheckInput()
	{
		string value = this.mNickaName.value;
		if (string.IsNullOrEmpty(value))
		{
			MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("请输入昵称", 0f);
			return false;
		}
		int strByteLen = Tools.GetStrByteLen(value);
		if (strByteLen > 16)
		{
			MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("昵称不能超过16个字符或者8个汉字,请重新输入", 0f);
			return false;
		}
		if (this.mCardId == 0u || string.IsNullOrEmpty(this.mItemCode))
		{
			MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("没有改名卡", 0f);
			return false;
		}
		return true;
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
		case "input_nickname":
			this.mNickaName = tf.GetComponent<UIInput>();
			break;
		}
	}
}
