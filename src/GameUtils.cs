/*
 * Static helpers shared across the client: a machine identifier cached in memory and PlayerPrefs,
 * MD5 hashing, particle and renderer tweaks, NGUI graying, width-limited label text, face atlas
 * UVs and two HTTP helpers. DownLoadWWW runs a UnityWebRequest as a coroutine on the given
 * behaviour. PostJson uses a shared HttpClient off the main thread and hands its result back
 * through TimeManager.AddCallThread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 通用工具：设备标识、MD5、粒子、置灰、文字截断、网络请求
/// </summary>
public static class GameUtils
{
    const string MachineIDKey = "machine_id";

    /// <summary>
    /// 头像图集按 10 x 10 排列，FaceID 从左上角开始逐行编号
    /// </summary>
    const int FaceColumns = 10;
    const int FaceRows = 10;

    static string mMachineID;
    /// <summary>
    /// Every PostJson call shares this client. A request still unfinished after 10 seconds ends as
    /// a failed task, which PostJson reports as code 0.
    /// </summary>
    static System.Net.Http.HttpClient mHttp = new System.Net.Http.HttpClient() { Timeout = TimeSpan.FromSeconds(10) };

    /// <summary>
    /// 本机标识：第一次生成一个 32 位的 GUID 存进 PlayerPrefs，之后一直用它
    /// </summary>
    public static string GetMachineID()
    {
        // Because of the static cache, PlayerPrefs is read at most once per run. Format N gives 32
        // hex digits without hyphens.
        if (string.IsNullOrEmpty(mMachineID))
        {
            mMachineID = PlayerPrefs.GetString(MachineIDKey, null);
            if (string.IsNullOrEmpty(mMachineID))
            {
                mMachineID = Guid.NewGuid().ToString("N");
                PlayerPrefs.SetString(MachineIDKey, mMachineID);
                PlayerPrefs.Save();
            }
        }
        return mMachineID;
    }

    /// <summary>
    /// UTF-8 字节的 MD5，32 位小写十六进制
    /// </summary>
    public static string CalMD5(string str)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder sb = new StringBuilder(32);
            foreach (byte b in hash)
            {
                // Each of the 16 hash bytes becomes two lowercase hex digits, so the result is
                // always 32 characters long.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 显示物体并从头播放它下面的所有粒子
    /// </summary>
    public static void PlayPS(GameObject obj)
    {
        obj.SetActive(true);
        foreach (ParticleSystem ps in obj.GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.Stop();
            ps.Play();
        }
    }

    /// <summary>
    /// 物体下所有粒子里最长的 播放时长 + 粒子寿命
    /// </summary>
    public static float CalPSLife(GameObject obj, bool include_inactive = true)
    {
        float life = 0;
        foreach (ParticleSystem ps in obj.GetComponentsInChildren<ParticleSystem>(include_inactive))
        {
            ParticleSystem.MainModule main = ps.main;
            // Example: a duration of 2 with a start lifetime of 1.5 gives 3.5. A looping system
            // still reports this finite value.
            life = Mathf.Max(life, main.duration + main.startLifetimeMultiplier);
        }
        return life;
    }

    /// <summary>
    /// 粒子的渲染队列放在透明队列 3000 之后 offset 的位置
    /// </summary>
    public static void SetPSRenderQueue(GameObject obj, int offset)
    {
        foreach (Renderer r in obj.GetComponentsInChildren<Renderer>(true))
        {
            // This touches every Renderer under obj, not only particle renderers.
            // Renderer.materials yields per-renderer material instances, so the shared material
            // assets keep their queue. An offset of 5 gives queue 3005.
            foreach (Material mat in r.materials)
            {
                mat.renderQueue = 3000 + offset;
            }
        }
    }

    /// <summary>
    /// 物体下所有 UISprite 和 UILabel 一起置灰或恢复
    /// </summary>
    public static void SetGray(GameObject obj, bool is_gray)
    {
        foreach (UISprite spr in obj.GetComponentsInChildren<UISprite>(true))
        {
            spr.IsGray = is_gray;
        }
        foreach (UILabel lb in obj.GetComponentsInChildren<UILabel>(true))
        {
            lb.IsGray = is_gray;
        }
    }

    /// <summary>
    /// 实例化到 parent 下，位置归零、缩放为 1 并显示
    /// </summary>
    public static GameObject CreateGo(GameObject prefab, Transform parent)
    {
        GameObject obj = UnityEngine.Object.Instantiate(prefab, parent);
        obj.name = prefab.name;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        return obj;
    }

    /// <summary>
    /// 当前动画状态已播放的秒数
    /// </summary>
    public static float GetTime(Animator anim)
    {
        AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
        // normalizedTime counts loops, so a 2-second clip at normalized time 2.5 gives 5 seconds.
        return info.normalizedTime * info.length;
    }

    /// <summary>
    /// 把当前动画状态跳到第 time 秒
    /// </summary>
    public static void SetTime(Animator anim, float time)
    {
        AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
        // The time is converted back to normalized time. A zero-length state jumps to its start
        // instead of dividing by zero.
        anim.Play(info.fullPathHash, 0, info.length > 0 ? time / info.length : 0);
    }

    /// <summary>
    /// 超过 width 宽度的文字截断并以 ... 结尾。按字号估算宽度：汉字一个字号宽，其他字符半个
    /// </summary>
    public static string SubStringByWidth(UILabel lb, string text, int width)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }
        // Example: font size 20, width 50, text abcdefgh. Each letter is 10 wide, so the loop
        // overflows at h and total drops to 50 for abcde. The loop then sheds e, d and c until 20
        // plus the 30 of three dots fits, and returns ab... .
        float size = lb.fontSize;
        float total = 0;
        for (int i = 0; i < text.Length; i++)
        {
            total += CharWidth(text[i], size);
            if (total > width)
            {
                // total now holds text[0..i); drop characters until "..." fits too.
                total -= CharWidth(text[i], size);
                float dot_width = CharWidth('.', size) * 3;
                // The i > 0 check stops at an empty prefix, so a width narrower than the dots
                // still returns just the three dots.
                while (i > 0 && total + dot_width > width)
                {
                    i--;
                    total -= CharWidth(text[i], size);
                }
                return text.Substring(0, i) + "...";
            }
        }
        return text;
    }

    static float CharWidth(char c, float size)
    {
        // Any character above 0xFF, not only Chinese, counts as a full font size; Latin-1
        // characters count as half.
        return c > 0xff ? size : size / 2;
    }

    /// <summary>
    /// 头像在图集里的 uv 区域
    /// </summary>
    public static Rect FaceUVRect(ushort face_id)
    {
        // Ids fill rows left to right from the top, and ids from 100 up wrap back to the first
        // row. Example: id 23 gives column 3 and row 2, so the rect starts at x 0.3, y 0.7 and is
        // 0.1 by 0.1, because UV y rises upward.
        int col = face_id % FaceColumns;
        int row = (face_id / FaceColumns) % FaceRows;
        float w = 1f / FaceColumns;
        float h = 1f / FaceRows;
        return new Rect(col * w, 1f - (row + 1) * h, w, h);
    }

    /// <summary>
    /// 在 mb 上开协程 GET url，完成后在主线程回调
    /// </summary>
    public static void DownLoadWWW(MonoBehaviour mb, string url, Action<UnityWebRequest> call)
    {
        mb.StartCoroutine(DownLoad(url, call));
    }

    static IEnumerator DownLoad(string url, Action<UnityWebRequest> call)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.SendWebRequest();
            call(www);
        }
    }

    /// <summary>
    /// 以 JSON 形式 POST 这些字段，完成后在主线程回调 HTTP 状态码（连不上为 0）和返回内容
    /// </summary>
    public static void PostJson(string url, Dictionary<string, string> fields, Action<int, string> call)
    {
        string json = LitJson.JsonMapper.ToJson(fields);
        System.Net.Http.StringContent content = new System.Net.Http.StringContent(json, Encoding.UTF8, "application/json");
        mHttp.PostAsync(url, content).ContinueWith(task =>
        {
            int code = 0;
            string body = string.Empty;
            // Faulted or cancelled posts, timeouts included, leave code 0 and an empty body.
            // Reading the body blocks this pool thread.
            if (task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
            {
                code = (int)task.Result.StatusCode;
                body = task.Result.Content.ReadAsStringAsync().Result;
            }
            // ContinueWith runs on a pool thread, so the callback is queued through TimeManager
            // rather than called here.
            TimeManager.AddCallThread(() =>
            {
                if (call != null)
                {
                    call(code, body);
                }
            });
        });
    }
}
