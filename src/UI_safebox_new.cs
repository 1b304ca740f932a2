/*
 * Shows the gold carried and the gold in the safe, both read from UserManager. The numbers refresh
 * on every user info change, through a listener added on load and removed on exit. The forget
 * button opens the password reset flow while this window stays open.
 */
using UnityEngine;

/// <summary>
/// 保险箱：携带的金币和保险箱里的金币；忘记密码时用手机验证码重设保险箱密码
/// </summary>
public class UI_safebox_new : UILayer
{
    public UILabel mLbGold;
    public UILabel mLbInsure;

    public void InitData()
    {
        // Both amounts are shown as plain numbers with no grouping.
        mLbGold.text = UserManager.UserGold.ToString();
        mLbInsure.text = UserManager.UserInsure.ToString();
    }

    void OnEventHandle(GameEvent type, object obj)
    {
        InitData();
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        EventManager.RegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
    }

    public override void OnExit()
    {
        EventManager.UnRegisterEvent(GameEvent.Hall_UserInfoChange, OnEventHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_forget":
                // Opened with false; this window is not closed first.
                UI.EnterUI<UI_LoginForget>(GameEnum.All).InitData(false);
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_gold":
                mLbGold = tf.GetComponent<UILabel>();
                break;
            case "lb_insure":
                mLbInsure = tf.GetComponent<UILabel>();
                break;
        }
    }
}
