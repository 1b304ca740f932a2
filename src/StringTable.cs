using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by key, from Config/StringTable (a key → text object). A key with no text is
/// returned as it is.
/// </summary>
public static class StringTable
{
    static Dictionary<string, string> mTable;

    public static string GetString(string key)
    {
        if (mTable == null)
        {
            mTable = LitJson.JsonMapper.ToObject<Dictionary<string, string>>(Resources.Load<TextAsset>("Config/StringTable").text);
        }
        string text;
        if (key == null || !mTable.TryGetValue(key, out text))
        {
            return key;
        }
        return text;
    }
}
