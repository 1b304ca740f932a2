using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fish swimming in the pond: one YYCFish for every stocked fry (msg_fry.Work 1), keyed by
/// the fry's UniqueCode. While the pond is open it also moves the flying coins of the harvests
/// every frame.
/// </summary>
public static class YYCFishManager
{
    public static Dictionary<long, YYCFish> dic_fish = new Dictionary<long, YYCFish>();

    private static bool mIsOpen;
    private static int mOpenCount;

    public static YYCFish FindFish(long unique_code)
    {
        YYCFish fish;
        dic_fish.TryGetValue(unique_code, out fish);
        return fish;
    }

    /// <summary>
    /// Brings the pond in line with the fry list: fish of fry no longer stocked leave, newly
    /// stocked fry get a fish, and every fish takes its fry's current record.
    /// </summary>
    public static void RefershFry()
    {
        if (!mIsOpen)
        {
            mIsOpen = true;
            mOpenCount++;
            MainEntrace.Instance.StartCoroutine(Tick(mOpenCount));
        }
        Dictionary<long, YYCFryInfo> stocked = new Dictionary<long, YYCFryInfo>();
        foreach (YYCFryInfo info in YYCGameManager.mFryList)
        {
            if (info.msg_fry.Work == 1)
            {
                stocked[info.msg_fry.UniqueCode] = info;
            }
        }
        foreach (long code in new List<long>(dic_fish.Keys))
        {
            if (!stocked.ContainsKey(code) || dic_fish[code] == null)
            {
                if (dic_fish[code] != null)
                {
                    Object.Destroy(dic_fish[code].gameObject);
                }
                dic_fish.Remove(code);
            }
        }
        foreach (KeyValuePair<long, YYCFryInfo> pair in stocked)
        {
            YYCFish fish;
            if (!dic_fish.TryGetValue(pair.Key, out fish))
            {
                fish = YYCFish.Create(pair.Value);
                dic_fish.Add(pair.Key, fish);
            }
            fish.mFryInfo = pair.Value;
        }
    }

    /// <summary>
    /// Empties the pond when the player leaves it.
    /// </summary>
    public static void Clear()
    {
        mIsOpen = false;
        GoldEffManager.Clear();
        foreach (YYCFish fish in dic_fish.Values)
        {
            if (fish != null)
            {
                Object.Destroy(fish.gameObject);
            }
        }
        dic_fish.Clear();
    }

    /// <summary>
    /// Runs until the pond it was started for is cleared.
    /// </summary>
    static IEnumerator Tick(int open_count)
    {
        while (mIsOpen && open_count == mOpenCount)
        {
            GoldEffManager.Update();
            yield return null;
        }
    }
}
