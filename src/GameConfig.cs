using System;
using System.Globalization;
using System.Reflection;
using LitJson;
using UnityEngine;

/// <summary>
/// Client settings. The public static fields named in Resources/Config/GameConfig.json take their
/// values from it on first use; the others are kept while the game runs or in PlayerPrefs.
/// </summary>
public static class GameConfig
{
    // Plaza server (HTTP), the SMS-code service, the statistics service and the server-config XML.
    public static string PlazaURL;
    public static string SmsURL;
    public static string StatURL;
    public static string ServerConfURL;

    public static uint PlazaVersion;
    public static ushort DeviceType;
    public static uint ClientAddr;
    public static int PayPlatformID;
    public static string ClientVersionStr;
    public static string VersionStr;
    public static uint VersionCodeMatch;

    /// <summary>
    /// Pay platforms offered, as PlatormEnum bits: 1 WeChat, 2 Alipay.
    /// </summary>
    public static int PayOP;

    /// <summary>
    /// True when the screen uses the 720-line layout; otherwise windows are scaled by 1.5.
    /// </summary>
    public static bool IsUI720;

    public static string InsurePassword;
    public static bool OP_AutoLoginBank;

    static GameConfig()
    {
        JsonData data = JsonMapper.ToObject(Resources.Load<TextAsset>("Config/GameConfig").text);
        foreach (FieldInfo field in typeof(GameConfig).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            if (data.ContainsKey(field.Name))
            {
                field.SetValue(null, Convert.ChangeType(data[field.Name].ToString(), field.FieldType, CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>
    /// The normal scale of a window or coin under the UI root.
    /// </summary>
    public static Vector3 InitScale
    {
        get { return IsUI720 ? Vector3.one : Vector3.one * 1.5f; }
    }

    public static void UpdateScale(Transform tf)
    {
        if (!IsUI720)
        {
            tf.localScale = Vector3.one * 1.5f;
        }
    }

    /// <summary>
    /// The cannon picked in the bag, kept across runs.
    /// </summary>
    public static void SetLCRID(uint lcr_id)
    {
        PlayerPrefs.SetInt("lcr_id", (int)lcr_id);
    }

    public static uint GetLCRID()
    {
        return (uint)PlayerPrefs.GetInt("lcr_id", 0);
    }

    /// <summary>
    /// Whether the red-battle reminder of a tier (list index) is on; off until turned on.
    /// </summary>
    public static bool GetRedBattleTip(int index)
    {
        return PlayerPrefs.GetInt("red_battle_tip_" + index, 0) == 1;
    }

    public static void SetRedBattleTip(int index, bool is_on)
    {
        PlayerPrefs.SetInt("red_battle_tip_" + index, is_on ? 1 : 0);
    }
}
