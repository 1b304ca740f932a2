/*
 * Keeps two registries of multicast delegates. One is keyed by GameEvent, and its handlers also
 * receive the event. The other is keyed by message name. Registering combines a handler into its
 * key's delegate, unregistering removes one copy, and notifying calls the combined delegate at
 * once, in registration order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 界面之间的事件：按 GameEvent 或按消息名分发
/// </summary>
public static class EventManager
{
    static Dictionary<GameEvent, VoidCall<GameEvent, object>> mEvents = new Dictionary<GameEvent, VoidCall<GameEvent, object>>();
    static Dictionary<string, Action<object>> mGlobalMsgs = new Dictionary<string, Action<object>>();

    public static void RegisterEvent(GameEvent type, VoidCall<GameEvent, object> call)
    {
        // A missing key leaves calls null, and null + call is just call, so the first handler
        // creates the entry; a handler registered twice runs twice.
        mEvents.TryGetValue(type, out var calls);
        mEvents[type] = calls + call;
    }

    public static void UnRegisterEvent(GameEvent type, VoidCall<GameEvent, object> call)
    {
        if (mEvents.TryGetValue(type, out var calls))
        {
            // Removing the last handler stores null, which Notifiy skips.
            mEvents[type] = calls - call;
        }
    }

    public static void Notifiy(GameEvent type, object arg = null)
    {
        if (mEvents.TryGetValue(type, out var calls) && calls != null)
        {
            calls(type, arg);
        }
    }

    public static void RegisterGlobalMsg(string msg, Action<object> call)
    {
        mGlobalMsgs.TryGetValue(msg, out var calls);
        mGlobalMsgs[msg] = calls + call;
    }

    public static void UnRegisterGlobalMsg(string msg, Action<object> call)
    {
        if (mGlobalMsgs.TryGetValue(msg, out var calls))
        {
            mGlobalMsgs[msg] = calls - call;
        }
    }

    public static void Notifiy(string msg, object arg)
    {
        if (mGlobalMsgs.TryGetValue(msg, out var calls) && calls != null)
        {
            calls(arg);
        }
    }
}
