/*
 * Pulls a caught fish into a vortex center: after a short wait it eases the fish toward the
 * center, then shrinks it to nothing, may show a gold effect and removes itself. Init must run
 * first, because Update does nothing until it sets mTrans. When show_line is set, AddEff loads two
 * effects asynchronously, and LateUpdate keeps the loaded line stretched from the center to the
 * fish.
 */
using UnityEngine;

public class BlackHoleAction : MonoBehaviour
{
    Fish mFish;
    Transform mTrans;
    Vector3 mCircleCenter;

    float mTotalTime = 2.0f;
    float mWaitTime = 0.5f;
    float _time;
    Vector3 mInitScale;
    float mStartShrinkTime;
    float _catch_time;
    byte mClientSeat;
    int mGold;
    uint mGoldRate;
    public void Init(byte seat, Fish fish, Vector3 center, int gold, uint gold_rate, bool show_line)
    {
        mClientSeat = seat;
        mFish = fish;
        mTrans = transform;
        mCircleCenter = center;
        // Gold is recorded only without the line, so the closing gold effect appears only in that
        // case.
        if (!show_line)
        {
            mGold = gold;
            mGoldRate = gold_rate;
        }
        mInitScale = mTrans.localScale;

        Vector3 pos = (mTrans.position - center);
        pos.z = 0;
        float mag = pos.magnitude;
        // Travel time is 0.025 s per unit of planar distance, clamped to 0.25–0.5 s; for example,
        // 12 units gives 0.3 s.
        mTotalTime = Mathf.Min(0.5f, Mathf.Max(0.25f, mag * 0.025f));
        // Beyond 50 units, shrinking starts partway through; at 100 units the travel time is 0.5 s
        // and shrinking starts at 0.25 s.
        if (mag > 50)
        {
            mStartShrinkTime = mTotalTime * (1f - 50.0f / mag);
        }
        else
        {
            mStartShrinkTime = 0.0f;
        }
        // The fish stays still for mWaitTime before it moves.
        _catch_time = mWaitTime;
        _time = 0;

        if (show_line)
        {
            AddEff(fish);
        }
    }
    public void AddEff(Fish fish)
    {
        ResManager.LoadAsyn<GameObject>("Prefabs/Effects/Skill/220006", (AssetBundleInfo ab_data, GameObject prefab) =>
       {
           GameObject go = (GameObject)Instantiate(prefab, fish.Transform);
           ResCount res = go.AddComponent<ResCount>();
           res.ab_info = ab_data;
           go.transform.localPosition = Vector3.zero;
            if (fish.Collider != null)
           {
               // The effect is scaled to a tenth of the collider's height.
               float ff = fish.Collider.size.y / 10f;
               go.transform.localScale = new Vector3(ff, ff, ff);
           }
       }, GameEnum.Fish_3D);

        ResManager.LoadAsyn<GameObject>("Prefabs/Effects/Skill/220007", (AssetBundleInfo ab_data, GameObject prefab) =>
        {
            GameObject go = (GameObject)Instantiate(prefab, fish.Transform);
            ResCount res = go.AddComponent<ResCount>();
            res.ab_info = ab_data;
            // line stays null until this load finishes, so RefershPos does nothing before then.
            line = go.GetComponentInChildren<LineRenderer>();
            RefershPos();
        }, GameEnum.Fish_3D);
    }

    LineRenderer line;
    void RefershPos()
    {
        if (line != null)
        {
            line.SetPositions(new Vector3[] { mCircleCenter, mFish.Transform.position });
        }
    }
    public void LateUpdate()
    {
        RefershPos();
    }

    private void Update()
    {
        if (mTrans == null) return;
        if (_catch_time > 0)
        {
            _catch_time -= Time.deltaTime;
            return;
        }
        _time += Time.deltaTime;
        if (_time >= mTotalTime)   // 鱼飞到旋涡圆心，在鱼身上出一个金币动效
        {
            // At the end, the fish snaps to the center and is hidden.
            mFish.Position = mCircleCenter;
            mTrans.localScale = Vector3.zero;
            if (mGold > 0)
            {
                SingleTon<SceneLogic>.Instance.EffectMgr.GoldEffect.ShowGoldEffect(mFish.vo, mCircleCenter, mClientSeat, mGold, false, mGoldRate);
            }
            Destroy(this);  // 此脚本结束任务必须写在最后
            return;
        }

        float _time_rate = _time / mTotalTime;
        // Squaring the rate eases the motion in; lerping from the current position each frame
        // makes the approach speed up.
        _time_rate *= _time_rate;

            if (_time < mStartShrinkTime)
            {
                Vector3 pos = Vector3.Lerp(mFish.Position, mCircleCenter, _time_rate);
                mFish.Position = pos;
            }
            else
            {
                // rate runs from 0 to 1 over the shrink phase and drives depth and scale linearly,
                // while x and y keep the squared easing.
                float rate = (_time - mStartShrinkTime) / (mTotalTime - mStartShrinkTime);
                Vector3 pos = Vector3.Lerp(mFish.Position, mCircleCenter, _time_rate);
                pos.z = Mathf.Lerp(mFish.Position.z, mCircleCenter.z, rate);
                mFish.Position = pos;
                mTrans.localScale = Vector3.Lerp(mInitScale, Vector3.zero, rate);
            }
    }
}
