/*
 * Popup for logging in with a verification code. InitData stores the account and password, and
 * GetCode requests a code for that account with a 60-second cooldown. Login sends the account,
 * password and typed code as a verify-logon request. While the button is grayed, Update checks it
 * once a second to count the cooldown down.
 */
using System;
using RenbeRa.Mime;
using UnityEngine;
using CyveTor.Json;

public class UI_Login_Code : UILayer
{
	public UILabel mLbTips;

	public UIInput mInputCode;

	public GameObject mBtnGetCode;

	public UISprite mSprGetCode;

	public BoxCollider mBoxGetCode;

	public UILabel mLbGetCode;

	private float mNextDownTime;

	private string mAccount;

	private string mPwd;

	private float __time;

	public void InitData(string account, string pwd)
	{
		mAccount = account;
		mPwd = pwd;
		// Masks all but the first three and last four characters, so 12345678901 shows as
		// 123****8901; the account needs at least four characters.
		mLbTips.text = $"本次登录需要进行安全验证,请点击下方获取\n验证码,然后输入手机号[ff0000]{mAccount.Substring(0, 3)}****{mAccount.Substring(mAccount.Length - 4)}[-]接收到的\n验证码信息.";
	}

	private void CheckGetCodeCD()
	{
		float num = mNextDownTime - Time.realtimeSinceStartup;
		if (num > 0f)
		{
			mLbGetCode.text = $"重新获取({(int)num})";
			return;
		}
		mLbGetCode.text = "获取验证码";
		mSprGetCode.IsGray = false;
		mLbGetCode.IsGray = false;
		mBoxGetCode.enabled = true;
	}

	private void Update()
	{
		if (mSprGetCode.IsGray)
		{
			__time += Time.deltaTime;
			if (!(__time < 1f))
			{
				__time = 0f;
				CheckGetCodeCD();
			}
		}
	}

	public override void OnNodeLoad()
	{
		if (!GameConfig.IsUI720)
		{
			base.transform.localScale = Vector3.one * 1.5f;
		}
	}

	public override void OnEnter()
	{
	}

	public override void OnExit()
	{
	}

	public void GetCode()
	{
		// Does nothing while the cooldown runs; unlike UI_LoginForget, no phone check happens
		// first.
		if (mNextDownTime <= Time.realtimeSinceStartup)
		{
			PayManager.GetPhoneCode(mAccount, delegate(bool result)
			{
				if (result)
				{
					mNextDownTime = Time.realtimeSinceStartup + 60f;
					mSprGetCode.IsGray = true;
					mLbGetCode.IsGray = true;
					mBoxGetCode.enabled = false;
					CheckGetCodeCD();
				}
			});
		}
	}

	public void Login()
	{
		// An empty code stops here with a message box, and nothing is sent.
		if (string.IsNullOrEmpty(mInputCode.value))
		{
			Tools.MessageBox("请输入验证码");
			return;
		}
		string machineID = GameUtils.GetMachineID();
		uint localTime = TimeManager.LocalTime;
		// mPwd is sent as passed to InitData, with no hashing here. CheckParam is the MD5 of the
		// machine id, time and account joined by |.
		SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_MOBILE_VERIFY_LOGON, new CMD_GP_MobileVerifyLogon
		{
			CurTime = localTime,
			ClientAddress = GameConfig.ClientAddr,
			Accounts = mAccount,
			szMachineID = machineID,
			Password = mPwd,
			VerifyCode = mInputCode.value,
			CheckParam = GameUtils.CalMD5($"{machineID}|{localTime}|{mAccount}"),
			GameID = 5000u,
			PlatformID = GameConfig.PayPlatformID
		});
		Tools.ShowLoad("登录中...", 10f);
	}

	public override void OnButtonClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "btn_get_code":
			GetCode();
			break;
		case "btn_ok":
			Login();
			break;
		case "btn_close":
			Close();
			break;
		}
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
		case "lb_tips":
			mLbTips = tf.GetComponent<UILabel>();
			break;
		case "input_code":
			mInputCode = tf.GetComponent<UIInput>();
			break;
		// The same node supplies the sprite that is grayed and the collider that is disabled
		// during the cooldown.
		case "btn_get_code":
			mBtnGetCode = tf.gameObject;
			mSprGetCode = tf.GetComponent<UISprite>();
			mBoxGetCode = tf.GetComponent<BoxCollider>();
			break;
		case "lb_get_code":
			mLbGetCode = tf.GetComponent<UILabel>();
			break;
		}
	}
}
