/*
 * Keeps every open window in mLayers in opening order, under one lazily built root that survives
 * scene loads. EnterUI loads the window's prefab, attaches the window class, gives it a depth
 * above all earlier windows, binds its nodes and calls OnNodeLoad. GetUI returns the newest live
 * window of a type. The Exit methods take a window off the list before calling OnExit and then
 * OnDesObj.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 弹出窗口的栈：每次 EnterUI 打开一个新窗口，GetUI 找最上面的同类窗口
/// </summary>
public static class UI
{
    static List<UILayer> mLayers = new List<UILayer>();
    static Transform mUIRoot;
    /// <summary>
    /// Only grows, so each new window gets a higher depth than any window opened before it.
    /// </summary>
    static int mDepth = 0;

    public static Transform UIRoot
    {
        get
        {
            if (mUIRoot == null)
            {
                GameObject obj = new GameObject("UIRoot");
                UnityEngine.Object.DontDestroyOnLoad(obj);
                // As NGUI's root for a 720-line screen: widgets in pixels, the UI camera two units high.
                obj.transform.localScale = Vector3.one * (2f / 720f);
                obj.AddComponent<Camera>().orthographicSize = 1f;
                obj.AddComponent<UICamera>();
                mUIRoot = obj.transform;
            }
            return mUIRoot;
        }
    }

    public static AnimationCurve ShowAnimCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.7f, 1.1f), new Keyframe(1f, 1f));

    public static T EnterUI<T>() where T : UILayer
    {
        return EnterUI<T>(GameEnum.All);
    }

    public static T EnterUI<T>(GameEnum game) where T : UILayer
    {
        UIWindowAttribute attr = typeof(T).GetCustomAttribute<UIWindowAttribute>();
        // Without UIWindowAttribute the path is Prefabs/UI/ plus the class name, e.g.
        // Prefabs/UI/UI_Bag.
        string path = attr != null ? attr.Path : "Prefabs/UI/" + typeof(T).Name;
        GameObject prefab = Resources.Load<GameObject>(path);
        GameObject obj = UnityEngine.Object.Instantiate(prefab, UIRoot);
        obj.name = prefab.name;
        T layer = obj.AddComponent<T>();
        layer.depth = ++mDepth;
        // The window is listed before BindNode and OnNodeLoad. It is bound before OnNodeLoad, so
        // fields set in OnNodeAsset are ready there.
        mLayers.Add(layer);
        layer.BindNode();
        layer.OnNodeLoad();
        return layer;
    }

    public static T GetUI<T>() where T : UILayer
    {
        // Unity's null check also matches destroyed windows, so windows destroyed without ExitUI
        // are dropped here.
        mLayers.RemoveAll(l => l == null);
        return mLayers.FindLast(l => l is T) as T;
    }

    public static void ExitUI<T>() where T : UILayer
    {
        ExitUI(GetUI<T>());
    }

    public static void ExitUI(UILayer layer)
    {
        // An unknown or already exited window is ignored, so exiting it a second time does
        // nothing.
        if (layer == null || !mLayers.Remove(layer))
        {
            return;
        }
        layer.OnExit();
        layer.OnDesObj();
    }

    public static void ExitAllUI()
    {
        ExitOtherUI(null);
    }

    public static void ExitOtherUI(UILayer keep)
    {
        // ToArray takes a snapshot because ExitUI removes from the list; a null keep exits every
        // window.
        foreach (UILayer layer in mLayers.ToArray())
        {
            if (layer != keep)
            {
                ExitUI(layer);
            }
        }
    }

    /// <summary>
    /// 关闭同类型的其他窗口，只留 keep
    /// </summary>
    public static void ExitOtherUIByType<T>(T keep) where T : UILayer
    {
        foreach (UILayer layer in mLayers.ToArray())
        {
            if (layer is T && layer != keep)
            {
                ExitUI(layer);
            }
        }
    }

    public static void TweenShow(Transform tf)
    {
        tf.gameObject.SetActive(true);
        tf.localScale = Vector3.one * 0.5f;
        // Starts at half size, and the curve peaks at 1.1 at 70% of the 0.2 s, so the view
        // overshoots and then settles.
        TweenScale.Begin(tf.gameObject, 0.2f, Vector3.one).animationCurve = ShowAnimCurve;
    }

    public static void TweenHide(Transform tf)
    {
        TweenScale tween = TweenScale.Begin(tf.gameObject, 0.2f, Vector3.one * 0.5f);
        tween.animationCurve = null;
        EventDelegate.Set(tween.onFinished, () => tf.gameObject.SetActive(false));
    }
}
