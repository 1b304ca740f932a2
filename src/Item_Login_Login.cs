/*
 * The phone-and-password login panel. Each input is re-checked on every change and again when OK
 * is pressed, and the error text from the checks goes into the labels under the fields. Login is
 * requested only when both checks pass, with the password hashed by MD5 first. Show must be called
 * before the register or OK buttons are used, because both reach the parent through ui.
 */
using UnityEngine;

public class Item_Login_Login : UIItem
{
    public UIInput     mInputPhone;
    public UILabel     mLbUserNameTick;

    public UIInput     mInputPwd;
    public UILabel     mLbPwdTick;
    
    UI_Login_New       ui;

    bool mIsValidUserName = false;
    bool mIsValidPassword = false;

    public void Show(UI_Login_New ui)
    {
        this.ui = ui;
        this.gameObject.SetActive(true);
        TweenShow(0.3f);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch(obj.name)
        {
            case "item_btn_close":
                Hide();
                break;
            case "item_btn_forget":
                UI.EnterUI<UI_LoginForget>(GameEnum.All).InitData(true);
                break;
            case "item_btn_register":
                Hide();
                // Switches to the registration dialog held by the same parent UI.
                this.ui.dialog_register.Show(this.ui);
                break;
            case "item_btn_ok":
                // Both checks run again here, so the flags match the current input even if no
                // change event has fired.
                OnCheckUserName();
                OnCheckPassword();

                if(mIsValidUserName && mIsValidPassword)
                {
                    this.ui.Login(false, mInputPhone.value, GameUtils.CalMD5(mInputPwd.value));
                }
                break;
        }
    }

    void OnCheckUserName()
    {
        string log;
        // CheckPhone returns validity and fills log with the text shown under the field.
        mIsValidUserName = UserManager.CheckPhone(this.mInputPhone.value, out log);
        this.mLbUserNameTick.text = log;
    }

    void OnCheckPassword()
    {
        string log;
        this.mIsValidPassword = UserManager.CheckPassword(this.mInputPwd.value, out log);
        this.mLbPwdTick.text = log;
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch(name)
        {
            case "item_input_phone":
                this.mInputPhone = tf.GetComponent<UIInput>();
                // Registers the validation as an onChange handler, so the label updates while
                // typing.
                EventDelegate.Add(mInputPhone.onChange, OnCheckUserName);
                break;
            case "item_lb_phone_tick":
                this.mLbUserNameTick = tf.GetComponent<UILabel>();
                this.mLbUserNameTick.text = string.Empty;
                break;

                case "item_input_pwd":
                this.mInputPwd = tf.GetComponent<UIInput>();
                EventDelegate.Add(mInputPwd.onChange, OnCheckPassword);
                break;
            case "item_lb_pwd_tick":
                this.mLbPwdTick = tf.GetComponent<UILabel>();
                this.mLbPwdTick.text = string.Empty;
                break;
        }
    }
}
