/*
 * Releases this object's asset bundle through ResManager when it is destroyed.
 */
using UnityEngine;

public class ResCount : MonoBehaviour {
    public AssetBundleInfo ab_info;

    public void OnDestroy() {
        if (ab_info != null) {
            ResManager.UnloadAB(ab_info, false);
        }
    }
}
