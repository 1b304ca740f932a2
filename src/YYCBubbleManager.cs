using UnityEngine;

/// <summary>
/// Bubbles a happy fish blows now and then: an effect on the fish that removes itself when its
/// particles are done.
/// </summary>
public static class YYCBubbleManager
{
    private static GameObject __bubble_prefab;

    public static void ShowBubble(YYCFish fish)
    {
        if (fish == null)
        {
            return;
        }
        if (__bubble_prefab == null)
        {
            __bubble_prefab = ResManager.LoadAsset<GameObject>(GameEnum.YYC, "Prefabs/Effects/Ef_yyc_bubble");
        }
        GameObject obj = Object.Instantiate(__bubble_prefab, fish.mTrans);
        obj.transform.localPosition = Vector3.zero;
        obj.SetActive(true);
        GameUtils.PlayPS(obj);
        PSLife.Begin(obj, null);
    }
}
