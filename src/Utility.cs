using UnityEngine;

/// <summary>
/// 场景相机和数组查找等小工具
/// </summary>
public static class Utility
{
    /// <summary>
    /// 3D 场景的主相机，与 SceneObjMgr 持有的是同一个
    /// </summary>
    public static Camera MainCam
    {
        get { return SingleTon<SceneObjMgr>.Instance.MainCam; }
    }

    public static bool Contains<T>(T[] array, T value)
    {
        if (array == null)
        {
            return false;
        }
        return System.Array.IndexOf(array, value) >= 0;
    }
}
