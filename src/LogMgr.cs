/*
 * Routes the game's plain log messages and error messages to Unity's Debug console.
 */
using UnityEngine;

/// <summary>
/// 日志输出：普通日志和错误日志都交给 Debug
/// </summary>
public static class LogMgr
{
    public static void Log(string msg)
    {
        Debug.Log(msg);
    }

    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }
}
