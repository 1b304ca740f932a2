/*
 * Wraps NativeSDK calls for payment, sharing, install parameters, screenshots, the clipboard and
 * exit. Install parameters are fetched from the SDK once and then cached. StartPay builds the
 * order id and stores it in PayManager.mPreOrder before the SDK takes the payment.
 */
using System;
using System.IO;
using PlatformSDK;
using UnityEngine;

/// <summary>
/// 游戏对平台 SDK 的调用：支付、分享、安装参数、截图、剪贴板、退出
/// </summary>
public class SDKMgr
{
    static InstallParam mInstallParam;

    /// <summary>
    /// 安装时带来的渠道号和推广人，第一次取时向 SDK 查询
    /// </summary>
    public static InstallParam GetShareInstallParam()
    {
        // A null result is not cached, so the SDK is asked again on the next call.
        if (mInstallParam == null)
        {
            mInstallParam = NativeSDK.GetInstallParam();
        }
        return mInstallParam;
    }

    public static void ExitGame()
    {
        NativeSDK.Exit();
    }

    public static void CreateImg(Action<Texture2D> call)
    {
        NativeSDK.Screenshot(call);
    }

    /// <summary>
    /// 图片写到临时目录，返回完整路径
    /// </summary>
    public static string SaveImg(string name, byte[] bytes)
    {
        // A second image with the same name overwrites the first.
        string path = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllBytes(path, bytes);
        return path;
    }

    public void copyTextToClipBoard(string text)
    {
        NativeSDK.SetClipboard(text);
    }

    /// <summary>
    /// 分享一张图片；timeline 为 true 时分享到朋友圈
    /// </summary>
    public void WXWebShare(bool use_system, string image_path, bool timeline)
    {
        NativeSDK.ShareImage(image_path, use_system, timeline);
    }

    /// <summary>
    /// 分享一个网页链接；timeline 为 true 时分享到朋友圈
    /// </summary>
    public void WXWebShare(bool use_system, string url, string title, string description, bool timeline)
    {
        NativeSDK.ShareWeb(url, title, description, use_system, timeline);
    }

    /// <summary>
    /// 生成订单号记到 PayManager.mPreOrder，再交给 SDK 支付。回调的 0 表示已支付
    /// </summary>
    public void StartPay(Action<int> call, PayItem item, string account, PlatormEnum platform)
    {
        // The id is the user id, the local time to the second and a four-digit random part padded
        // with zeros, so a random 42 ends the id with "0042".
        string order = string.Format("{0}{1}{2:D4}", UserManager.UserID, DateTime.Now.ToString("yyyyMMddHHmmss"), UnityEngine.Random.Range(0, 10000));
        // This is set before Pay, so mPreOrder already holds the order when the callback runs.
        PayManager.mPreOrder = order;
        // The platform is sent by its enum name, for example "WeChat".
        NativeSDK.Pay(order, item.CardTypeID.ToString(), item.Price.ToString(), account, platform.ToString(), call);
    }
}
