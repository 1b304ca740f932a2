using System;
using System.Collections.Generic;

/// <summary>
/// Table look-ups and null-safe callback calls.
/// </summary>
public static class StaticMn
{
    /// <summary>
    /// The row under key, or default (null for rows) when the table has none.
    /// </summary>
    public static TValue TryGet<TKey, TValue>(this Dictionary<TKey, TValue> dic, TKey key)
    {
        TValue value;
        dic.TryGetValue(key, out value);
        return value;
    }

    /// <summary>
    /// Same as TryGet: a missing key gives default, e.g. 0 for a cannon with no expiry time.
    /// </summary>
    public static TValue Get<TKey, TValue>(Dictionary<TKey, TValue> dic, TKey key)
    {
        return TryGet(dic, key);
    }

    public static void TryCall(Action call)
    {
        if (call != null)
        {
            call();
        }
    }

    public static void TryCall<T>(Action<T> call, T arg)
    {
        if (call != null)
        {
            call(arg);
        }
    }
}
