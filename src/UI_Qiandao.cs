/*
 * A daily sign-in window whose only action is closing, which lets the hall's popup queue move on.
 */
using UnityEngine;

/// <summary>
/// 每日签到
/// </summary>
public class UI_Qiandao : UILayer
{
    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    /// <summary>
    /// 进入大厅后的弹窗队列接着弹下一个
    /// </summary>
    public override void OnExit()
    {
        MainEntrace.Instance.EnterNextTick();
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
        }
    }
}
