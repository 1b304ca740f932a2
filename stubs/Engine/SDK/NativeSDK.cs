// Stand-in for the platform SDK (payment, sharing, install parameters, screenshots, clipboard,
// exit). It does none of these things: it prints on standard output what it was asked and
// answers as a device without the service would. A purchase always ends unpaid.
using System;
using UnityEngine;

namespace PlatformSDK
{
    public static class NativeSDK
    {
        /// <summary>
        /// The code the next purchase ends with. Non-zero means unpaid; only a test sets it, and it
        /// falls back to unpaid after each purchase.
        /// </summary>
        public static int NextPayResult = UnpaidResult;

        public const int UnpaidResult = 1;

        /// <summary>
        /// The last text put on the clipboard.
        /// </summary>
        public static string Clipboard = string.Empty;

        public static void Pay(string order_id, string product_id, string price, string account, string platform, Action<int> callback)
        {
            Console.WriteLine("[SDK] pay order={0} product={1} price={2} account={3} platform={4}", order_id, product_id, price, account, platform);
            int result = NextPayResult;
            NextPayResult = UnpaidResult;
            Console.WriteLine("[SDK] pay result={0}", result);
            callback(result);
        }

        public static void ShareImage(string image_path, bool use_system, bool timeline)
        {
            Console.WriteLine("[SDK] share image={0} system={1} timeline={2}", image_path, use_system, timeline);
        }

        public static void ShareWeb(string url, string title, string description, bool use_system, bool timeline)
        {
            Console.WriteLine("[SDK] share url={0} title={1} description={2} system={3} timeline={4}", url, title, description, use_system, timeline);
        }

        public static InstallParam GetInstallParam()
        {
            Console.WriteLine("[SDK] install params");
            return new InstallParam();
        }

        /// <summary>
        /// Nothing is drawn, so the capture is a blank texture.
        /// </summary>
        public static void Screenshot(Action<Texture2D> callback)
        {
            Console.WriteLine("[SDK] screenshot");
            callback(new Texture2D(2, 2));
        }

        public static void SetClipboard(string text)
        {
            Console.WriteLine("[SDK] clipboard={0}", text);
            Clipboard = text;
        }

        public static void Exit()
        {
            Console.WriteLine("[SDK] exit");
        }
    }
}
