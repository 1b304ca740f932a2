/*
 * Starts the game as a component that survives scene loads: Start loads config, registers network
 * commands, sets up models and hall handling, then opens login, and Update pumps network events
 * and timers each frame. Hall popups wait as queued actions and show one at a time. The queue only
 * moves on when EnterNextTick is called again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 启动入口：挂在第一个场景的节点上，加载配置、注册消息、打开登录界面，
/// 每帧分发网络消息和延时调用；管理进入大厅后依次弹出的窗口
/// </summary>
public class MainEntrace : MonoBehaviour
{
    public static MainEntrace Instance;

    public bool is_show_sign = false;

    Queue<Action> mTicks = new Queue<Action>();
    /// <summary>
    /// True while a queued popup is showing. While it is true, or while the main menu is not open,
    /// AddTick only queues.
    /// </summary>
    bool mTickShowing = false;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        FishConfig config = SingleTon<FishConfig>.Instance;
        NetCmdRegister.RegisterCmd();
        GameModels.Init();
        HallHandle.Init();
        UIDrawCall.onChange = (UIDrawCall dc) => EventManager.Notifiy(GameEvent.DrawCallChange, dc);
        OpenLogin();
    }

    void Update()
    {
        NetEventManager.Dispatch();
        TimeManager.Update();
    }

    public void OpenLogin()
    {
        UI.EnterUI<UI_Login_New>(GameEnum.All);
    }

    public void ShowLoad(string msg, float timeout)
    {
        Tools.ShowLoad(msg, timeout);
    }

    public void HideLoad()
    {
        Tools.HideLoad();
    }

    public void ShowNovicePay()
    {
        UI.EnterUI<UI_NewGiftbox>(GameEnum.All);
    }

    /// <summary>
    /// 加入大厅弹窗队列，当前没有弹窗时立即弹出
    /// </summary>
    public void AddTick(Action tick)
    {
        mTicks.Enqueue(tick);
        if (!mTickShowing && UI.GetUI<UI_Mainmenu>() != null)
        {
            EnterNextTick();
        }
    }

    public void ClearTick()
    {
        mTicks.Clear();
        mTickShowing = false;
    }

    /// <summary>
    /// 弹出队列里的下一个窗口，队列为空时什么也不做
    /// </summary>
    public void EnterNextTick()
    {
        // Clearing the flag on an empty queue lets the next AddTick show its popup at once.
        mTickShowing = mTicks.Count > 0;
        if (mTickShowing)
        {
            mTicks.Dequeue()();
        }
    }
}
