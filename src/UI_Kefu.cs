/*
 * Contact and feedback popup: it copies contact text to the clipboard and opens a FAQ dialog whose
 * feedback box sends its text to the HTTP server.
 */
using RenbeRa.Mime;
using UnityEngine;
using CyveTor.Json;

public class UI_Kefu : UILayer
{
	public GameObject dialog_faq;

	public UILabel mLbQQ;

	public UILabel mLbWeb;

	public UILabel mLbWx;

	public UIInput mInputFeedback;

	private string pre_str;

	private void SetShowDialog(bool is_show)
	{
		if (is_show)
		{
			UI.TweenShow(dialog_faq.transform);
		}
		else
		{
			UI.TweenHide(dialog_faq.transform);
		}
		dialog_faq.SetActive(is_show);
	}

	public override void OnNodeLoad()
	{
		if (!GameConfig.IsUI720)
		{
			base.transform.localScale = Vector3.one * 1.5f;
		}
		SetShowDialog(is_show: false);
	}

	public override void OnEnter()
	{
	}

	public override void OnExit()
	{
	}

	private void Submit()
	{
		string value = mInputFeedback.value;
		// Rejects text shorter than six characters. pre_str holds the last text sent, so
		// submitting the same text again sends nothing, but the success hint still shows.
		if (value.Length < 6)
		{
			Tools.MessageHint("填写内容过少");
			return;
		}
		if (pre_str != value)
		{
			pre_str = value;
			SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_SUBMIT_QUESTION, new CMD_GP_SubmitQuesetion
			{
				UserID = UserManager.UserID,
				szMachineID = GameUtils.GetMachineID(),
				Question = value
			});
		}
		Tools.MessageHint("提交成功");
	}

	public override void OnButtonClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "item_btn_close":
			SetShowDialog(is_show: false);
			break;
		case "btn_close":
			Close();
			break;
		case "btn_copy_qq":
			// Copies a fixed string rather than the mLbQQ label, unlike btn_copy_wx, which copies
			// the mLbWx text.
			SingleTon<SDKMgr>.Instance.copyTextToClipBoard("100000000");
			MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("复制成功", 1f);
			break;
		case "btn_copy_wx":
			SingleTon<SDKMgr>.Instance.copyTextToClipBoard(mLbWx.text);
			MonoSingleTon<SystemMessageMgr>.Instance.ShowMessageBox("复制成功", 1f);
			break;
		case "btn_QA":
			SetShowDialog(is_show: true);
			break;
		case "btn_submit":
			Submit();
			break;
		}
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
		case "dialog_faq":
			dialog_faq = tf.gameObject;
			// Hidden on bind; OnNodeLoad also hides it through SetShowDialog.
			dialog_faq.SetActive(value: false);
			break;
		case "lb_qq":
			mLbQQ = tf.GetComponent<UILabel>();
			break;
		case "lb_web":
			mLbWeb = tf.GetComponent<UILabel>();
			break;
		case "lb_wx":
			mLbWx = tf.GetComponent<UILabel>();
			break;
		case "input_feedback":
			mInputFeedback = tf.GetComponent<UIInput>();
			break;
		}
	}
}
