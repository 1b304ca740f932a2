/*
 * Keeps this UI object over a world target by mapping the target's main-camera viewport position
 * into the UI camera.
 */
using UnityEngine;

public class EffFollowPos : MonoBehaviour
{
    public Transform mTarget;

    public void InitData(Transform tf)
    {
        mTarget = tf;
        enabled = true;
    }

    public void LateUpdate()
    {
        if (mTarget != null)
        {
            Vector3 pos = Utility.MainCam.WorldToViewportPoint(mTarget.position);
            pos.z = 0;
            transform.position = SingleTon<SceneObjMgr>.Instance.UICamera.ViewportToWorldPoint(pos);
        }
        else
        {
            // With no target, the component disables itself until InitData enables it again.
            enabled = false;
        }
    }
}
