/*
 * Builds short-lived views under UI.UIRoot from prefabs in Resources and formats numbers for
 * display. Message boxes and hints are created fresh on every call. The loading view is one shared
 * object in mLoad, and its auto-close is a keyed TimeManager delay under LoadTimeoutKey, so
 * HideLoad cancels that delay as well as destroying the view.
 */
using System;
using UnityEngine;

/// <summary>
/// 通用提示框、加载框、飘字和数字格式
/// </summary>
public static class Tools
{
    const int LoadTimeoutKey = int.MinValue;
    static GameObject mLoad;

    static GameObject CreateView(string path)
    {
        GameObject obj = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path), UI.UIRoot);
        // Names the view after the path's last segment, e.g. Prefabs/UI/MessageBox becomes
        // MessageBox.
        obj.name = path.Substring(path.LastIndexOf('/') + 1);
        return obj;
    }

    public static void MessageBox(string msg)
    {
        ShowMessageBox(msg, null, null, false, null);
    }

    public static void MessageBox(string msg, Action ok)
    {
        ShowMessageBox(msg, ok, null, false, null);
    }

    /// <summary>
    /// 确定和取消两个按钮
    /// </summary>
    public static void MessageBox(string msg, Action ok, Action cancel, string ok_text = null)
    {
        ShowMessageBox(msg, ok, cancel, true, ok_text);
    }

    static void ShowMessageBox(string msg, Action ok, Action cancel, bool has_cancel, string ok_text)
    {
        GameObject obj = CreateView("Prefabs/UI/MessageBox");
        obj.transform.Find("lb_msg").GetComponent<UILabel>().text = msg;
        obj.transform.Find("btn_box_ok/lb_box_ok").GetComponent<UILabel>().text = ok_text ?? "确定";
        obj.transform.Find("btn_box_cancel/lb_box_cancel").GetComponent<UILabel>().text = "取消";
        GameObject btn_cancel = obj.transform.Find("btn_box_cancel").gameObject;
        btn_cancel.SetActive(has_cancel);
        UIEventListener.Get(obj.transform.Find("btn_box_ok").gameObject).onClick = (GameObject btn) =>
        {
            // Both buttons destroy the box before running their callback, so the callback may open
            // another box.
            UnityEngine.Object.Destroy(obj);
            ok?.Invoke();
        };
        UIEventListener.Get(btn_cancel).onClick = (GameObject btn) =>
        {
            UnityEngine.Object.Destroy(obj);
            cancel?.Invoke();
        };
    }

    /// <summary>
    /// 加载框，超时自动关闭
    /// </summary>
    public static void ShowLoad(string msg, float timeout = 10f)
    {
        if (mLoad == null)
        {
            mLoad = CreateView("Prefabs/UI/Loading");
        }
        mLoad.transform.Find("lb_load").GetComponent<UILabel>().text = msg;
        // Repeated calls reuse the view and restart the timeout, since the keyed delay is
        // replaced.
        TimeManager.AddDelayEvent(LoadTimeoutKey, timeout, HideLoad);
    }

    public static void HideLoad()
    {
        // Cancels the pending timeout so it cannot close a loading view shown later.
        TimeManager.RemoveDelayEvent(LoadTimeoutKey);
        if (mLoad != null)
        {
            UnityEngine.Object.Destroy(mLoad);
            mLoad = null;
        }
    }

    /// <summary>
    /// 飘字提示，2 秒后消失
    /// </summary>
    public static void MessageHint(string msg)
    {
        GameObject obj = CreateView("Prefabs/UI/MessageHint");
        obj.transform.Find("lb_hint").GetComponent<UILabel>().text = msg;
        UnityEngine.Object.Destroy(obj, 2f);
    }

    /// <summary>
    /// 大数字用万、亿表示
    /// </summary>
    public static string ToStr(long num)
    {
        if (Math.Abs(num) >= 100000000L)
        {
            // At most two decimals, e.g. 123456789 gives 1.23亿 and 15000 gives 1.5万; below 10000
            // the plain number is returned.
            return (num / 100000000.0).ToString("0.##") + "亿";
        }
        if (Math.Abs(num) >= 10000L)
        {
            return (num / 10000.0).ToString("0.##") + "万";
        }
        return num.ToString();
    }

    public static string NumToStr(int num)
    {
        return ToStr(num);
    }

    /// <summary>
    /// 每 split 位加一个逗号
    /// </summary>
    public static string longToStr(long num, int split)
    {
        string str = Math.Abs(num).ToString();
        // Inserts from the right so earlier indices stay valid: 1234567 with split 3 becomes
        // 1234,567 and then 1,234,567.
        for (int i = str.Length - split; i > 0; i -= split)
        {
            str = str.Insert(i, ",");
        }
        return num < 0 ? "-" + str : str;
    }

    /// <summary>
    /// 字节长度，中文算两个
    /// </summary>
    public static int GetStrByteLen(string str)
    {
        int len = 0;
        foreach (char c in str)
        {
            // Any char above 0xFF counts as two, e.g. "a中" gives 3.
            len += c > 0xff ? 2 : 1;
        }
        return len;
    }
}
