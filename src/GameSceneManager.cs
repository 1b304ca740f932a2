using System;

/// <summary>
/// 场景切换：回到大厅
/// </summary>
public static class GameSceneManager
{
    /// <summary>
    /// 关闭所有界面，打开大厅主界面，再开始弹出进入大厅后的窗口队列。
    /// game 是离开的游戏；call 在大厅打开后调用
    /// </summary>
    public static void BackToHall(GameEnum game = GameEnum.None, Action call = null)
    {
        // The pond's fish live outside the windows.
        YYCFishManager.Clear();
        UI.ExitAllUI();
        UI.EnterUI<UI_Mainmenu>(GameEnum.All).InitData(UI_Mainmenu.Enum_Mode.Main);
        MainEntrace.Instance.EnterNextTick();
        if (call != null)
        {
            call();
        }
    }
}
