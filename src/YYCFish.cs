using UnityEngine;

/// <summary>
/// A stocked fry swimming in the pond. It swims to and fro across the pond in front of the main
/// camera; speed-ups (AddSpd) add to its base speed and fade out over a few seconds. Its collider
/// lets the hall pick it with a ray from the main camera.
/// </summary>
public class YYCFish : MonoBehaviour
{
    /// <summary>
    /// The pond: fish swim within ±PondWidth in x and ±PondHeight in y, at depth PondDepth in front
    /// of the main camera.
    /// </summary>
    const float PondWidth = 20f;
    const float PondHeight = 10f;
    const float PondDepth = 50f;
    const float BaseSpeed = 2f;
    const float SpeedFadeTime = 3f;

    public YYCFryInfo mFryInfo;
    public Transform mTrans;

    /// <summary>
    /// Speed-ups by kind (0 chase, 1 wander, 2 follow) and the time each has left.
    /// </summary>
    private float[] mSpd = new float[3];
    private float[] mSpdTime = new float[3];
    private Vector3 mDir = Vector3.right;

    public static YYCFish Create(YYCFryInfo info)
    {
        GameObject obj = new GameObject("yyc_fish_" + info.msg_fry.UniqueCode);
        obj.AddComponent<BoxCollider>();
        YYCFish fish = obj.AddComponent<YYCFish>();
        fish.mTrans = obj.transform;
        fish.mFryInfo = info;
        Vector3 cam_pos = SingleTon<SceneObjMgr>.Instance.MainCam.transform.position;
        fish.mTrans.position = cam_pos + new Vector3(Random.Range(-PondWidth, PondWidth), Random.Range(-PondHeight, PondHeight), PondDepth);
        if (info.vo_fry != null && info.vo_fry.FryScale > 0)
        {
            fish.mTrans.localScale = Vector3.one * info.vo_fry.FryScale;
        }
        fish.LookRotation(Random.Range(0, 2) == 0 ? Vector3.right : Vector3.left);
        return fish;
    }

    /// <summary>
    /// Adds spd to the fish's speed for a while, as speed-up kind type.
    /// </summary>
    public void AddSpd(int spd, int type)
    {
        mSpd[type] = spd;
        mSpdTime[type] = SpeedFadeTime;
    }

    public void ClearSpd()
    {
        for (int i = 0; i < mSpd.Length; i++)
        {
            mSpd[i] = 0;
            mSpdTime[i] = 0;
        }
    }

    /// <summary>
    /// Turns the fish to swim along dir.
    /// </summary>
    public void LookRotation(Vector3 dir)
    {
        mDir = dir.normalized;
        mTrans.rotation = Quaternion.LookRotation(mDir);
    }

    void Update()
    {
        float speed = BaseSpeed;
        for (int i = 0; i < mSpd.Length; i++)
        {
            if (mSpdTime[i] > 0)
            {
                mSpdTime[i] -= Time.deltaTime;
                // A speed-up fades linearly: spd 3 adds 1.5 halfway through its time.
                speed += mSpd[i] * Mathf.Max(0, mSpdTime[i]) / SpeedFadeTime;
            }
        }
        mTrans.position += mDir * speed * Time.deltaTime;

        // Turns back at the pond's side walls; straight up or down swims are kept in the pond
        // too.
        Vector3 local = mTrans.position - SingleTon<SceneObjMgr>.Instance.MainCam.transform.position;
        if ((local.x > PondWidth && mDir.x > 0) || (local.x < -PondWidth && mDir.x < 0))
        {
            LookRotation(new Vector3(-mDir.x, mDir.y, mDir.z));
        }
        if ((local.y > PondHeight && mDir.y > 0) || (local.y < -PondHeight && mDir.y < 0))
        {
            LookRotation(new Vector3(mDir.x, -mDir.y, mDir.z));
        }
        if ((local.z > PondDepth + PondHeight && mDir.z > 0) || (local.z < PondDepth - PondHeight && mDir.z < 0))
        {
            LookRotation(new Vector3(mDir.x, mDir.y, -mDir.z));
        }
    }
}
