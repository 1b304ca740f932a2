/*
 * Popup that resets a password using a phone verification code. InitData picks the mode: the login
 * password or the ForgetBankPwd request. Inputs are checked live through onChange hooks and
 * checked again on OK. The get-code button enters a 60-second cooldown measured in real time. The
 * server reply arrives through handlers registered on load and removed on exit; it closes the
 * popup on success and shows the server's message.
 */
using RenbeRa.Mime;
using UnityEngine;
using CyveTor.Json;

public class UI_LoginForget : UILayer
{
	public UIInput mInputPhone;

	public UILabel mLbUserNameTick;

	public UIInput mInputCode;

	public UILabel mLbCodeTick;

	public BoxCollider mBoxGetCode;

	public UISprite mSprGetCode;

	public UILabel mLbGetCode;

	public UIInput mInputPwd;

	public UILabel mLbPwdTick;

	public UILabel mLbPwdDef;

	/// <summary>
	/// True selects the login password flow and false the ForgetBankPwd flow; set by InitData.
	/// </summary>
	public bool mIsLogin;

	private bool mIsValidUserName;

	private bool mIsValidCode;

	private bool mIsValidPassword;

	/// <summary>
	/// The realtimeSinceStartup value at which the code button unlocks; 0 means it is available at
	/// once.
	/// </summary>
	private float mNextDownTime;

	private float __time;

	public void InitData(bool is_login)
	{
		mIsLogin = is_login;
		if (mIsLogin)
		{
			mLbPwdDef.text = "请设置密码";
		}
		else
		{
			mLbPwdDef.text = "请输入8位新保险箱密码";
		}
	}

	private void CheckGetCodeCD()
	{
		// Remaining seconds are truncated for display, so 59.7 shows as 59. Once the time reaches
		// zero or less, the button is ungrayed and enabled again.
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
		// Checks the cooldown once a second, and only while the button is grayed.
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

	private void OnNetHandle(NetCmdType type, NetCmdPack pack)
	{
		switch (type)
		{
		case NetCmdType.SUB_GP_MOBILE_MODIFY_PASSWORD_RET:
		{
			Tools.HideLoad();
			CMD_GP_MobileModifyPasswordRet cMD_GP_MobileModifyPasswordRet = pack.ToObj<CMD_GP_MobileModifyPasswordRet>();
			// Closes only on ResultCode 0, but shows DescribeString either way so failures are
			// reported.
			if (cMD_GP_MobileModifyPasswordRet.ResultCode == 0)
			{
				Close();
			}
			if (!string.IsNullOrEmpty(cMD_GP_MobileModifyPasswordRet.DescribeString))
			{
				Tools.MessageBox(cMD_GP_MobileModifyPasswordRet.DescribeString);
			}
			break;
		}
		case NetCmdType.SUB_GP_MOBILE_MODIFY_INSURE_PASS:
		{
			Tools.HideLoad();
			CMD_GP_MobileModifyInsurePassRet cMD_GP_MobileModifyInsurePassRet = pack.ToObj<CMD_GP_MobileModifyInsurePassRet>();
			if (cMD_GP_MobileModifyInsurePassRet.ResultCode == 0)
			{
				Close();
			}
			if (!string.IsNullOrEmpty(cMD_GP_MobileModifyInsurePassRet.DescribeString))
			{
				Tools.MessageBox(cMD_GP_MobileModifyInsurePassRet.DescribeString);
			}
			break;
		}
		}
	}

	public override void OnNodeLoad()
	{
		if (!GameConfig.IsUI720)
		{
			mTf.localScale = Vector3.one * 1.5f;
		}
		// Must stay paired with the UnRegisterEvent calls in OnExit.
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_MOBILE_MODIFY_PASSWORD_RET, OnNetHandle);
		NetEventManager.RegisterEvent(NetCmdType.SUB_GP_MOBILE_MODIFY_INSURE_PASS, OnNetHandle);
	}

	public override void OnEnter()
	{
	}

	public override void OnExit()
	{
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_MOBILE_MODIFY_PASSWORD_RET, OnNetHandle);
		NetEventManager.UnRegisterEvent(NetCmdType.SUB_GP_MOBILE_MODIFY_INSURE_PASS, OnNetHandle);
	}

	private void GetCode()
	{
		OnCheckPhone();
		// Checks the phone again first. The cooldown starts only after the request reports
		// success, so a failed request leaves the button usable.
		if (mIsValidUserName && mNextDownTime <= Time.realtimeSinceStartup)
		{
			PayManager.GetPhoneCode(mInputPhone.value, delegate(bool result)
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

	private void ForgetPwd(string phone, string code, string pwd)
	{
		Tools.ShowLoad("请等待...", 10f);
		string machineID = GameUtils.GetMachineID();
		uint localTime = TimeManager.LocalTime;
		// The password is MD5-hashed before sending. CheckParam is the MD5 of the machine id, time
		// and phone joined by |.
		SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_MOBILE_MODIFY_PASSWORD, new CMD_GP_MobileModifyPassword
		{
			CurTime = localTime,
			ClientAddress = GameConfig.ClientAddr,
			Accounts = phone,
			szMachineID = machineID,
			Password = GameUtils.CalMD5(pwd),
			VerifyCode = code,
			CheckParam = GameUtils.CalMD5($"{machineID}|{localTime}|{phone}")
		});
	}

	private void ForgetBankPwd(string phone, string code, string pwd)
	{
		Tools.ShowLoad("请等待...", 10f);
		string machineID = GameUtils.GetMachineID();
		uint localTime = TimeManager.LocalTime;
		// Sends the current UserID and LogonCode from UserManager along with the hashed password
		// and the code.
		SingleTon<HttpServer>.Instance.Send(NetCmdType.SUB_GP_MOBILE_MODIFY_INSURE_PASS, new CMD_GP_MobileModifyInsurePassReq
		{
			UserID = UserManager.UserID,
			MachineID = machineID,
			Password = GameUtils.CalMD5(pwd),
			VerifyCode = code,
			LogonCode = UserManager.LogonCode
		});
	}

	public override void OnButtonClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "item_btn_close":
			Close();
			break;
		case "item_btn_getcode":
			GetCode();
			break;
		case "item_btn_ok":
			// All three checks run before the combined test so every hint label is refreshed, not
			// only the first one that fails.
			OnCheckPhone();
			OnCheckPassword();
			OnCheckCode();
			if (mIsValidCode && mIsValidPassword && mIsValidUserName)
			{
				if (mIsLogin)
				{
					ForgetPwd(mInputPhone.value, mInputCode.value, mInputPwd.value);
				}
				else
				{
					ForgetBankPwd(mInputPhone.value, mInputCode.value, mInputPwd.value);
				}
			}
			break;
		}
	}

	private void OnCheckPhone()
	{
		mIsValidUserName = UserManager.CheckPhone(mInputPhone.value, out var hintInfo);
		mLbUserNameTick.text = hintInfo;
	}

	private void OnCheckCode()
	{
		mIsValidCode = UserManager.CheckCode(mInputCode.value, out var hintInfo);
		mLbCodeTick.text = hintInfo;
	}

	private void OnCheckPassword()
	{
		string hintInfo;
		// Login mode takes the hint from CheckPassword's out value. Otherwise CheckBankPassword
		// returns the hint, and an empty hint means the password is valid.
		if (mIsLogin)
		{
			mIsValidPassword = UserManager.CheckPassword(mInputPwd.value, out hintInfo);
		}
		else
		{
			hintInfo = UserManager.CheckBankPassword(mInputPwd.value, null);
			mIsValidPassword = string.IsNullOrEmpty(hintInfo);
		}
		mLbPwdTick.text = hintInfo;
	}

	public override void OnNodeAsset(string name, Transform tf)
	{
		switch (name)
		{
		case "item_input_phone":
			mInputPhone = tf.GetComponent<UIInput>();
			// Each input is checked again on every change, so its hint label updates while typing.
			EventDelegate.Add(mInputPhone.onChange, OnCheckPhone, false);
			break;
		case "item_lb_phone_tick":
			mLbUserNameTick = tf.GetComponent<UILabel>();
			mLbUserNameTick.text = string.Empty;
			break;
		case "item_input_code":
			mInputCode = tf.GetComponent<UIInput>();
			EventDelegate.Add(mInputCode.onChange, OnCheckCode, false);
			break;
		case "item_lb_code_tick":
			mLbCodeTick = tf.GetComponent<UILabel>();
			mLbCodeTick.text = string.Empty;
			break;
		case "item_btn_getcode":
			mBoxGetCode = tf.GetComponent<BoxCollider>();
			mSprGetCode = tf.GetComponent<UISprite>();
			break;
		case "lb_get_code":
			mLbGetCode = tf.GetComponent<UILabel>();
			break;
		case "item_input_pwd":
			mInputPwd = tf.GetComponent<UIInput>();
			EventDelegate.Add(mInputPwd.onChange, OnCheckPassword, false);
			break;
		case "item_lb_pwd_tick":
			mLbPwdTick = tf.GetComponent<UILabel>();
			mLbPwdTick.text = string.Empty;
			break;
		case "lb_pwd_tip":
			mLbPwdDef = tf.GetComponent<UILabel>();
			break;
		}
	}
}
