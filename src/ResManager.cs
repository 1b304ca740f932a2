/*
 * Loads every asset synchronously from Resources by path and ignores the GameEnum argument. The
 * callback forms call back before returning, always with null bundle info.
 */
using System;
using UnityEngine;

/// <summary>
/// 资源加载：所有资源都在 Resources 下，按路径同步读取；带回调的形式在读取后立即回调。
/// 资源不分包，回调里的包信息为 null
/// </summary>
public static class ResManager
{
    public static T LoadAsset<T>(GameEnum game, string path) where T : UnityEngine.Object
    {
        return Resources.Load<T>(path);
    }

    public static T LoadAsset<T>(string path, Action<AssetBundleInfo, T> call, GameEnum game) where T : UnityEngine.Object
    {
        // The callback runs before the asset is returned, and a missing path gives null to both.
        T asset = Resources.Load<T>(path);
        call(null, asset);
        return asset;
    }

    public static void LoadAsyn<T>(string path, Action<AssetBundleInfo, T> call, GameEnum game) where T : UnityEngine.Object
    {
        call(null, Resources.Load<T>(path));
    }

    /// <summary>
    /// 读取预制体并实例化到 parent 下
    /// </summary>
    public static GameObject LoadAndCreate(GameEnum game, string path, Transform parent)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        GameObject obj = UnityEngine.Object.Instantiate(prefab, parent);
        // Instantiate adds "(Clone)" to the name, so it is reset to the prefab's name.
        obj.name = prefab.name;
        return obj;
    }

    /// <summary>
    /// 加载时从不交出包信息，所以这里只会收到 null，没有要释放的包
    /// </summary>
    public static void UnloadAB(AssetBundleInfo info, bool unload_all)
    {
    }
}
