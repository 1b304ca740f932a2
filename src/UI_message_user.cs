/*
 * Lets the player type a message and send it by using a bag item, then closes the layer on
 * success. InitData must run first, because SendMessage reads the item's code and id. SendMessage
 * checks the text, shows a loading indicator and sends the use request. OnNetHandle hides the
 * indicator and closes the layer when ResultCode is 0.
 */
using UnityEngine;

public class UI_message_user : UILayer
{
	public UIInput mInputMsg;

	private BagItemInfo msg_item;

	private string mSendMsg;

	public void InitData(BagItemInfo msg)
	{
		this.msg_item = msg;
	}

	private void OnNetHandle(NetCmdType type, NetCmdPack pack)
	{
		if (type != NetCmdType.SUB_GP_USE_TRUMPET)
		{
			return;
		}
		Tools.HideLoad();
		// On a non-zero result the layer stays open, with the text still in the input.
		if (pack.ToObj<CMD_GP_UseTrumpetRet>().ResultCode == 0)
		{
			this.Close();
		}
	}

	public override void OnNodeLoad()
	{
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_USE_TRUMPET, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
		if (!GameConfig.IsUI720)
			base.transform.localScale = Vector3.one * 1.5f;
	}

	public override void OnEnter()
	{
	}

	public override void OnExit()
	{
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_USE_TRUMPET, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
	}

	public void SendMessage()
	{
		string value = this.mInputMsg.value;
		// Empty text, and text longer than 60 characters, is rejected with a hint and nothing is
		// sent; exactly 60 characters passes.
		if (string.IsNullOrEmpty(value))
		{
			Tools.MessageHint("请输入需要发送内容");
			return;
		}
		if (value.Length > 60)
		{
			Tools.MessageHint("发送内容长度不能超过60");
			return;
		}
		Tools.ShowLoad("发送中...", 10f);
		this.mSendMsg = value;
		SingleTon<HttpServer>.Instance.Send<CMD_GP_UseTrumpet>(NetCmdType.SUB_GP_USE_TRUMPET, new CMD_GP_UseTrumpet
		{
			UserID = UserManager.UserID,
			ItemCode = this.msg_item.mItemCode,
			ItemID = this.msg_item.itemId,
			Context = value,
			MachineID = GameUtils.GetMachineID(),
			LogonCode = UserManager.LogonCode
		});
	}

	public override void OnButtonClick(GameObject obj)
	{
		string name = obj.name;
		switch (name)
		{
		case "btn_send":
			this.SendMessage();
			break;

		case "btn_close":
			this.Close();
			break;
		}
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		if (name != null && name == "input_feedback")
		{
			this.mInputMsg = tf.GetComponent<UIInput>();
		}
	}
}
