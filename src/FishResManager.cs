using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Prefabs of the battle scene, loaded on first use, and the pool that spent sound and effect
/// objects go back to.
/// </summary>
public class FishResManager
{
    private static Dictionary<string, List<GameObject>> mPool = new Dictionary<string, List<GameObject>>();

    /// <summary>
    /// Glow on the auto-fire and auto-lock buttons while they are on.
    /// </summary>
    public GameObject mEffAutoBtn;

    /// <summary>
    /// The big-win counter shown over a seat (AnimAwardCount).
    /// </summary>
    public GameObject mAnimAwardCount;

    public FishResManager()
    {
        LoadRes();
    }

    /// <summary>
    /// Loads the prefabs not loaded yet.
    /// </summary>
    public void LoadRes()
    {
        if (mEffAutoBtn == null)
        {
            mEffAutoBtn = ResManager.LoadAsset<GameObject>(GameEnum.Fish_3D, "Prefabs/Effects/eff_auto_btn");
        }
        if (mAnimAwardCount == null)
        {
            mAnimAwardCount = ResManager.LoadAsset<GameObject>(GameEnum.Fish_3D, "Prefabs/Effects/anim_award_count");
        }
    }

    /// <summary>
    /// Takes back a spent object loaded from path: it is hidden and kept in that path's pool.
    /// </summary>
    public static void SaveObj(string path, GameObject obj)
    {
        obj.SetActive(false);
        List<GameObject> list;
        if (!mPool.TryGetValue(path, out list))
        {
            list = new List<GameObject>();
            mPool.Add(path, list);
        }
        if (!list.Contains(obj))
        {
            list.Add(obj);
        }
    }
}
