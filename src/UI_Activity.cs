/*
 * InitData clears OtherManager's activity flag and broadcasts Hall_ActivityRefersh so the hall
 * redraws its tip. Off the 720 layout, the window is scaled 1.5 times.
 */
using UnityEngine;

/// <summary>
/// 活动：打开即算看过，大厅的活动红点熄灭
/// </summary>
public class UI_Activity : UILayer
{
    public void InitData()
    {
        OtherManager.IsShowTipActivity = false;
        EventManager.Notifiy(GameEvent.Hall_ActivityRefersh);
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
            case "btn_close":
                Close();
                break;
        }
    }
}
