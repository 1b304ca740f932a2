/*
 * Counts down a timer each frame and, once it is below zero, hands the object to FishResManager
 * under the stored path.
 */
using UnityEngine;

public class AudioHide : MonoBehaviour {
    public string mPath;
    public float mTime;

    /// <summary>
    /// Reuses an existing component, so calling this again restarts the timer.
    /// </summary>
    public static void SetAutoHide(GameObject obj, string path, float time) {
        AudioHide hide = obj.GetComponent<AudioHide>();
        if (hide == null) {
            hide = obj.AddComponent<AudioHide>();
        }
        hide.mPath = path;
        hide.mTime = time;
    }

    private void Update() {
        mTime -= Time.deltaTime;
        if (mTime < 0 && !string.IsNullOrEmpty(mPath)) {
            FishResManager.SaveObj(mPath, gameObject);
        }
    }
}
