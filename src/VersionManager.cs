/*
 * CheckVersion downloads the server config XML and ReadConf pulls VersionStr out of it into
 * ServerVersionStr. The callback then learns whether that string differs from the local one.
 * ShowVersionTick builds its message from whatever the last check stored.
 */
using System;
using System.Text;
using System.Xml;
using UnityEngine.Networking;

/// <summary>
/// 客户端版本检查：服务器配置（GameConfig.ServerConfURL 的 XML）里的 VersionStr 与本地 GameConfig.VersionStr 比较
/// </summary>
public static class VersionManager
{
    /// <summary>
    /// 最近一次检查读到的服务器版本号，没读到时为 null
    /// </summary>
    public static string ServerVersionStr;

    /// <summary>
    /// 读服务器配置，call(true) 表示服务器上有不同的版本
    /// </summary>
    public static void CheckVersion(Action<bool> call)
    {
        GameUtils.DownLoadWWW(MainEntrace.Instance, GameConfig.ServerConfURL, (UnityWebRequest www) =>
        {
            // A non-200 reply, unparsable XML or a missing element leaves this null, and the
            // callback then gets false, so an unreachable server prompts no update.
            ServerVersionStr = www.responseCode == 200 ? ReadConf(www.downloadHandler.data, "VersionStr") : null;
            call(!string.IsNullOrEmpty(ServerVersionStr) && ServerVersionStr != GameConfig.VersionStr);
        });
    }

    public static void ShowVersionTick()
    {
        Tools.MessageBox(string.Format("发现新版本 v{0}（当前 v{1}），请更新到最新版本", ServerVersionStr, GameConfig.VersionStr));
    }

    /// <summary>
    /// 服务器配置 XML 根节点下 name 元素的文字，没有时为 null
    /// </summary>
    public static string ReadConf(byte[] data, string name)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            doc.LoadXml(Encoding.UTF8.GetString(data));
        }
        catch (XmlException)
        {
            return null;
        }
        // Only direct children of the root match; for example, the root child "<VersionStr> 1.2
        // </VersionStr>" gives "1.2".
        XmlNode node = doc.DocumentElement.SelectSingleNode(name);
        return node == null ? null : node.InnerText.Trim();
    }
}
