/*
 * Recycles instances per prefab. GetGameObjInst pops a returned instance from that prefab's stack,
 * or clones the prefab and records which prefab the clone came from. Reback hides an instance and
 * pushes it onto the stack of its recorded prefab.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按预制体缓存实例：取用时优先复用收回的实例，收回时隐藏
/// </summary>
public static class GameObjectPools
{
    /// <summary>
    /// Stacks of hidden instances, keyed by prefab. A prefab's stack is created the first time one
    /// of its instances is returned.
    /// </summary>
    static Dictionary<GameObject, Stack<GameObject>> mPools = new Dictionary<GameObject, Stack<GameObject>>();
    static Dictionary<GameObject, GameObject> mPrefabOfInst = new Dictionary<GameObject, GameObject>();

    /// <summary>
    /// 新实例建在预制体的父节点下，复用的实例保持收回时的父节点
    /// </summary>
    public static GameObject GetGameObjInst(GameObject prefab)
    {
        Stack<GameObject> pool;
        if (mPools.TryGetValue(prefab, out pool))
        {
            while (pool.Count > 0)
            {
                GameObject pooled = pool.Pop();
                // Unity's null check is also true for destroyed objects, so instances destroyed
                // while pooled are dropped here. A reused instance comes back still inactive.
                if (pooled != null)
                {
                    return pooled;
                }
            }
        }
        GameObject obj = Object.Instantiate(prefab, prefab.transform.parent);
        obj.name = prefab.name;
        // Without this entry, Reback would destroy the instance instead of pooling it.
        mPrefabOfInst[obj] = prefab;
        return obj;
    }

    /// <summary>
    /// 收回实例；parent 不为空时挂到它下面。不是池里取出的物体直接销毁
    /// </summary>
    public static void Reback(GameObject obj, Transform parent)
    {
        if (obj == null)
        {
            return;
        }
        GameObject prefab;
        if (!mPrefabOfInst.TryGetValue(obj, out prefab) || prefab == null)
        {
            mPrefabOfInst.Remove(obj);
            Object.Destroy(obj);
            return;
        }
        obj.SetActive(false);
        if (parent != null)
        {
            obj.transform.SetParent(parent);
        }
        Stack<GameObject> pool;
        if (!mPools.TryGetValue(prefab, out pool))
        {
            pool = new Stack<GameObject>();
            mPools.Add(prefab, pool);
        }
        pool.Push(obj);
    }
}
