/*
 * Holds time helpers plus three kinds of deferred calls, all run by the per-frame Update: actions
 * queued from other threads, anonymous one-shot delays, and keyed delays where a new call under
 * the same key replaces the old one. Delays are measured against Time.time, so they follow game
 * time rather than the wall clock. The MonoBehaviour overload runs as a coroutine on that
 * component instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 时间工具和延时调用；Update 由 MainEntrace 每帧驱动
/// </summary>
public static class TimeManager
{
    class DelayEvent
    {
        public float time;
        public Action call;
    }

    static List<DelayEvent> mDelayList = new List<DelayEvent>();
    /// <summary>
    /// One pending call per key, which lets Tools keep a single restartable timeout for its loading
    /// view.
    /// </summary>
    static Dictionary<int, DelayEvent> mDelayEvents = new Dictionary<int, DelayEvent>();
    static Queue<VoidDelegate> mThreadCalls = new Queue<VoidDelegate>();
    static readonly DateTime mUnixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// 本地时间，Unix 秒
    /// </summary>
    public static uint LocalTime
    {
        // Whole seconds since 1970 UTC, truncated; e.g. 90.9 s past the epoch gives 90.
        get { return (uint)(DateTime.UtcNow - mUnixStart).TotalSeconds; }
    }

    public static DateTime Now
    {
        get { return DateTime.Now; }
    }

    public static DateTime ToDate(double time)
    {
        // Reads time as Unix seconds and converts that UTC instant to the device's local zone.
        return mUnixStart.AddSeconds(time).ToLocalTime();
    }

    public static string ToDateStr(uint time, string format)
    {
        return ToDate(time).ToString(format);
    }

    /// <summary>
    /// 跟随组件的延时调用，组件销毁后不再执行
    /// </summary>
    public static void DelayExec(MonoBehaviour mb, float delay, Action call)
    {
        mb.StartCoroutine(DelayCall(delay, call));
    }

    static IEnumerator DelayCall(float delay, Action call)
    {
        yield return new WaitForSeconds(delay);
        call();
    }

    public static void DelayExec(float delay, Action call)
    {
        mDelayList.Add(new DelayEvent() { time = Time.time + delay, call = call });
    }

    public static void AddDelayEvent(int key, float delay, Action call)
    {
        // Assigning by key overwrites any pending call, so only the latest one fires.
        mDelayEvents[key] = new DelayEvent() { time = Time.time + delay, call = call };
    }

    public static void RemoveDelayEvent(int key)
    {
        mDelayEvents.Remove(key);
    }

    /// <summary>
    /// 其他线程的回调放到主线程执行
    /// </summary>
    public static void AddCallThread(VoidDelegate call)
    {
        lock (mThreadCalls)
        {
            mThreadCalls.Enqueue(call);
        }
    }

    public static void Update()
    {
        while (true)
        {
            VoidDelegate call;
            // The lock covers only the dequeue, so call can enqueue more work without deadlock.
            // Work it enqueues still runs in this same Update.
            lock (mThreadCalls)
            {
                if (mThreadCalls.Count == 0)
                {
                    break;
                }
                call = mThreadCalls.Dequeue();
            }
            call();
        }

        float now = Time.time;
        // FindAll returns a copy, so callbacks may add delays without breaking the loop; a zero
        // delay added here is due now but waits for the next frame.
        foreach (DelayEvent evt in mDelayList.FindAll(e => e.time <= now))
        {
            mDelayList.Remove(evt);
            evt.call();
        }
        // Iterates a snapshot because callbacks may add or remove keys; the recheck skips an entry
        // that an earlier callback in this pass removed or replaced.
        foreach (KeyValuePair<int, DelayEvent> pair in new List<KeyValuePair<int, DelayEvent>>(mDelayEvents))
        {
            if (pair.Value.time <= now && mDelayEvents.TryGetValue(pair.Key, out var evt) && evt == pair.Value)
            {
                mDelayEvents.Remove(pair.Key);
                evt.call();
            }
        }
    }
}
