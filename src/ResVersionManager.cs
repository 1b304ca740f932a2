/*
 * Compares a game's local resource version, kept in PlayerPrefs under "res_version_" plus the enum
 * name, with one server version shared by all games. The server version is fetched once and cached
 * until Clear; -1 marks it as unread.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 资源版本：本地版本存在 PlayerPrefs，服务器版本读自服务器配置（GameConfig.ServerConfURL 的 XML）的 ResVersion，
/// 读到后缓存到 Clear 为止
/// </summary>
public static class ResVersionManager
{
    const string LocalVersionKey = "res_version_";

    static int mServerVersion = -1;

    public static int GetLocalVersion(GameEnum game)
    {
        return PlayerPrefs.GetInt(LocalVersionKey + game, 0);
    }

    /// <summary>
    /// 服务器资源版本高于本地时 call(服务器版本)，否则 call(0)
    /// </summary>
    public static void CheckResVerForce(MonoBehaviour mb, GameEnum game, Action<int> call)
    {
        // A cached version is answered at once, with no request.
        if (mServerVersion >= 0)
        {
            call(Compare(game));
            return;
        }
        GameUtils.DownLoadWWW(mb, GameConfig.ServerConfURL, (UnityWebRequest www) =>
        {
            // A failed request or an unparsable value leaves 0, which is cached too, so no update
            // is reported until Clear.
            int ver = 0;
            if (www.responseCode == 200)
            {
                int.TryParse(VersionManager.ReadConf(www.downloadHandler.data, "ResVersion"), out ver);
            }
            mServerVersion = ver;
            call(Compare(game));
        });
    }

    /// <summary>
    /// 忘掉读到的服务器版本，下次检查时重新读取
    /// </summary>
    public static void Clear()
    {
        mServerVersion = -1;
    }

    static int Compare(GameEnum game)
    {
        // With server 5 and local 3 this returns 5; with server 3 and local 5 it returns 0.
        return mServerVersion > GetLocalVersion(game) ? mServerVersion : 0;
    }
}
