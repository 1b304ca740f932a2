/*
 * Asks the player to confirm one of two actions chosen by the caller: leaving the game or going
 * back to login. OK closes the window and then runs the chosen action; cancel only closes.
 */
using UnityEngine;

/// <summary>
/// 退出确认：退出游戏，或返回登录界面
/// </summary>
public class UI_exitcheck : UILayer
{
    public enum FunType
    {
        Exit,
        Login,
    }

    public UILabel mLbInfo;
    FunType mType;

    public void InitData(FunType type)
    {
        mType = type;
        // Only Exit gets the quit text; any other value gets the login text.
        mLbInfo.text = type == FunType.Exit ? "确定要退出游戏吗？" : "确定要返回登录界面吗？";
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_ok":
                // The window is closed before ExitGame or GoLogin runs.
                Close();
                if (mType == FunType.Exit)
                {
                    SDKMgr.ExitGame();
                }
                else
                {
                    UserManager.GoLogin();
                }
                break;
            case "btn_cancel":
                Close();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "lb_info":
                mLbInfo = tf.GetComponent<UILabel>();
                break;
        }
    }
}
