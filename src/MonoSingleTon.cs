/*
 * Lazily creates one T component on a GameObject named after T that survives scene loads. A
 * destroyed instance compares as null, so the next access builds a new one.
 */
using UnityEngine;

/// <summary>
/// 挂在常驻节点上的单例组件：第一次访问时创建节点
/// </summary>
public static class MonoSingleTon<T> where T : MonoBehaviour
{
    static T mInstance;

    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject obj = new GameObject(typeof(T).Name);
                Object.DontDestroyOnLoad(obj);
                mInstance = obj.AddComponent<T>();
            }
            return mInstance;
        }
    }
}
