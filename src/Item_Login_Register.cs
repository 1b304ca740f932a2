/*
 * Phone registration panel. Each input's onChange revalidates through UserManager and writes the
 * returned message under the field, and OK revalidates all three fields before calling the login
 * screen's Register. Getting a code starts a 60-second cooldown, kept as an absolute
 * realtimeSinceStartup deadline in mNextDownTime, which Update counts down on the button label.
 * The agreement tick is a GameObject whose active state is the agreed flag; clicks ask the owning
 * UI_Login_New to change it, so Show must run first to set ui.
 */
using UnityEngine;

/// <summary>
/// 手机号注册：获取验证码，填写密码，同意协议后注册
/// </summary>
public class Item_Login_Register : UIItem
{
    public UIInput mInputPhone;
    public UILabel mLbPhoneTick;
    public UIInput mInputCode;
    public UILabel mLbCodeTick;
    public UIInput mInputPwd;
    public UILabel mLbPwdTick;
    public GameObject mObjXieYi;
    public UISprite mSprGetCode;
    public UILabel mLbGetCode;
    public BoxCollider mBoxGetCode;

    /// <summary>
    /// Set by Show; the agreement and OK buttons both call through it.
    /// </summary>
    UI_Login_New ui;
    bool mIsValidPhone = false;
    bool mIsValidCode = false;
    bool mIsValidPwd = false;
    /// <summary>
    /// Zero means no cooldown; otherwise it holds the realtimeSinceStartup second when a code may
    /// be requested again.
    /// </summary>
    float mNextDownTime = 0;

    public void Show(UI_Login_New ui)
    {
        this.ui = ui;
        gameObject.SetActive(true);
        TweenShow(0.3f);
    }

    public void SetAgreeXieYi(bool is_agree)
    {
        mObjXieYi.SetActive(is_agree);
    }

    void Update()
    {
        // Counts down only while a cooldown runs, so the label isn't rewritten every frame.
        if (mNextDownTime > 0)
        {
            CheckGetCodeCD();
        }
    }

    void CheckGetCodeCD()
    {
        // Rounded up, so the label never shows 0 while time remains; with 0.3 s left it shows 1.
        int left = Mathf.CeilToInt(mNextDownTime - Time.realtimeSinceStartup);
        if (left > 0)
        {
            mLbGetCode.text = string.Format("重新获取({0})", left);
            return;
        }
        // Cooldown over: clearing the deadline stops Update from calling here, and the button's
        // text, colour and collider are restored.
        mNextDownTime = 0;
        mLbGetCode.text = "获取验证码";
        mSprGetCode.IsGray = false;
        mLbGetCode.IsGray = false;
        mBoxGetCode.enabled = true;
    }

    void GetCode()
    {
        // The phone is revalidated first, so the message under the field is current even when no
        // request is sent.
        OnCheckPhone();
        if (mIsValidPhone && mNextDownTime <= 0)
        {
            PayManager.GetPhoneCode(mInputPhone.value, delegate (bool result)
            {
                if (result)
                {
                    // The cooldown starts only when the callback reports success; a failed request
                    // leaves the button usable at once.
                    mNextDownTime = Time.realtimeSinceStartup + 60f;
                    mSprGetCode.IsGray = true;
                    mLbGetCode.IsGray = true;
                    mBoxGetCode.enabled = false;
                    // Called now so the label switches to the countdown (60) at once instead of on
                    // the next frame.
                    CheckGetCodeCD();
                }
            });
        }
    }

    void OnCheckPhone()
    {
        mIsValidPhone = UserManager.CheckPhone(mInputPhone.value, out string log);
        mLbPhoneTick.text = log;
    }

    void OnCheckCode()
    {
        mIsValidCode = UserManager.CheckCode(mInputCode.value, out string log);
        mLbCodeTick.text = log;
    }

    void OnCheckPassword()
    {
        mIsValidPwd = UserManager.CheckPassword(mInputPwd.value, out string log);
        mLbPwdTick.text = log;
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "item_btn_close":
                Hide();
                break;
            case "item_btn_getcode":
                GetCode();
                break;
            case "item_btn_xieyi":
                // Asks the owning screen for the opposite of the tick's current state instead of
                // toggling it here.
                ui.SetAgreeXieYi(!mObjXieYi.activeSelf);
                break;
            case "item_btn_ok":
                // All three fields are rechecked even if they weren't edited, so each shows its
                // message before the result is judged.
                OnCheckPhone();
                OnCheckCode();
                OnCheckPassword();
                // The agreement is checked first: without it only the message box appears and
                // Register is not called.
                if (!mObjXieYi.activeSelf)
                {
                    Tools.MessageBox("根据国家相关规定，进入游戏需先同意[c][FBB701]游戏使用许可及服务协议[-][/c]");
                }
                else if (mIsValidPhone && mIsValidCode && mIsValidPwd)
                {
                    ui.Register(mInputPhone.value, mInputCode.value, mInputPwd.value);
                }
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_input_phone":
                mInputPhone = tf.GetComponent<UIInput>();
                // Each input is validated as it changes, not only when OK is pressed.
                EventDelegate.Add(mInputPhone.onChange, OnCheckPhone);
                break;
            case "item_lb_phone_tick":
                mLbPhoneTick = tf.GetComponent<UILabel>();
                mLbPhoneTick.text = string.Empty;
                break;
            case "item_input_code":
                mInputCode = tf.GetComponent<UIInput>();
                EventDelegate.Add(mInputCode.onChange, OnCheckCode);
                break;
            case "item_lb_code_tick":
                mLbCodeTick = tf.GetComponent<UILabel>();
                mLbCodeTick.text = string.Empty;
                break;
            case "item_input_pwd":
                mInputPwd = tf.GetComponent<UIInput>();
                EventDelegate.Add(mInputPwd.onChange, OnCheckPassword);
                break;
            case "item_lb_pwd_tick":
                mLbPwdTick = tf.GetComponent<UILabel>();
                mLbPwdTick.text = string.Empty;
                break;
            case "item_spr_agree_tick":
                mObjXieYi = tf.gameObject;
                break;
            case "item_btn_getcode":
                mSprGetCode = tf.GetComponent<UISprite>();
                mBoxGetCode = tf.GetComponent<BoxCollider>();
                break;
            case "item_lb_get_code":
                mLbGetCode = tf.GetComponent<UILabel>();
                mLbGetCode.text = "获取验证码";
                break;
        }
    }
}
