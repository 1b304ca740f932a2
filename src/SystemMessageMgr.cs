using UnityEngine;

/// <summary>
/// 系统飘字提示，与 Tools.MessageHint 是同一个提示
/// </summary>
public class SystemMessageMgr : MonoBehaviour
{
    public static SystemMessageMgr Instance
    {
        get { return MonoSingleTon<SystemMessageMgr>.Instance; }
    }

    /// <summary>
    /// time 是调用方希望的显示时长；提示统一显示 2 秒
    /// </summary>
    public void ShowMessageBox(string msg, float time = 0f)
    {
        Tools.MessageHint(msg);
    }
}
