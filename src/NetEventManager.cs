using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

/// <summary>
/// Hands server messages to the game on the main thread. Network threads queue what they receive
/// (Post, PostCall); MainEntrace calls Dispatch once a frame. A lobby (plaza) pack goes
/// first to GlobalHandler, a room pack first to the handler its connection was opened with, and
/// then both to the handlers registered for the code, in registration order.
/// </summary>
public static class NetEventManager
{
    /// <summary>
    /// The lobby dispatcher (HallHandle): sees every plaza reply before the screens do.
    /// </summary>
    public static VoidCall<NetCmdType, NetCmdPack> GlobalHandler;

    static Dictionary<NetCmdType, VoidCall<NetCmdType, NetCmdPack>> mHandlers = new Dictionary<NetCmdType, VoidCall<NetCmdType, NetCmdPack>>();
    static ConcurrentQueue<Action> mQueue = new ConcurrentQueue<Action>();

    public static void RegisterEvent(NetCmdType type, VoidCall<NetCmdType, NetCmdPack> call)
    {
        VoidCall<NetCmdType, NetCmdPack> calls;
        mHandlers.TryGetValue(type, out calls);
        mHandlers[type] = calls + call;
    }

    /// <summary>
    /// Removes a handler; a new delegate of the same method and target removes the registered one.
    /// </summary>
    public static void UnRegisterEvent(NetCmdType type, VoidCall<NetCmdType, NetCmdPack> call)
    {
        VoidCall<NetCmdType, NetCmdPack> calls;
        if (mHandlers.TryGetValue(type, out calls))
        {
            mHandlers[type] = calls - call;
        }
    }

    /// <summary>
    /// Queues a plaza pack (any thread).
    /// </summary>
    public static void Post(NetCmdPack pack)
    {
        mQueue.Enqueue(() => HandleLobby(pack));
    }

    /// <summary>
    /// Main thread: hands a plaza pack to GlobalHandler, then to the registered handlers.
    /// </summary>
    public static void HandleLobby(NetCmdPack pack)
    {
        VoidCall<NetCmdType, NetCmdPack> hook = GlobalHandler;
        if (hook != null)
        {
            hook((NetCmdType)pack.cmdTypeId, pack);
        }
        Notify(pack);
    }

    /// <summary>
    /// Main thread: hands a room pack to the handler of the connection it came on (if any), then
    /// to the registered handlers.
    /// </summary>
    public static void HandleRoom(NetCmdPack pack, VoidCall<NetCmdPack> hook)
    {
        if (hook != null)
        {
            hook(pack);
        }
        Notify(pack);
    }

    /// <summary>
    /// Queues a call to run on the main thread (any thread).
    /// </summary>
    public static void PostCall(Action call)
    {
        mQueue.Enqueue(call);
    }

    /// <summary>
    /// Runs on the main thread: hands over everything queued so far.
    /// </summary>
    public static void Dispatch()
    {
        Action call;
        while (mQueue.TryDequeue(out call))
        {
            call();
        }
    }

    /// <summary>
    /// Calls the handlers registered for the pack's code.
    /// </summary>
    public static void Notify(NetCmdPack pack)
    {
        NetCmdType type = (NetCmdType)pack.cmdTypeId;
        VoidCall<NetCmdType, NetCmdPack> calls;
        if (mHandlers.TryGetValue(type, out calls) && calls != null)
        {
            calls(type, pack);
        }
    }
}
