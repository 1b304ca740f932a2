using UnityEngine;

/// <summary>
/// Bounces its object up and down in place: count hops, each lower and shorter than the one
/// before. The component disables itself when the last hop lands and then calls OnEnd.
/// </summary>
public class AnimBounce : MonoBehaviour
{
    /// <summary>
    /// Clock of the current bounce in seconds, scaled by time_speed.
    /// </summary>
    public float _time;
    public float time_speed = 1f;
    public VoidCall<GameObject> OnEnd;

    private float mHeight;
    private float mHopTime;
    private int mCount;
    private float mTotalTime;
    private Vector3 mBasePos;

    /// <summary>
    /// Each hop reaches half the height of the one before and lasts 0.7 of its time. For example
    /// height 200, time 0.25 and 4 hops give hops of 200, 100, 50 and 25 lasting 0.25, 0.175,
    /// 0.1225 and 0.086 s.
    /// </summary>
    public void StartPlay(float height, float time, int count)
    {
        mHeight = height;
        mHopTime = time;
        mCount = count;
        mTotalTime = 0;
        float hop_time = time;
        for (int i = 0; i < count; i++)
        {
            mTotalTime += hop_time;
            hop_time *= 0.7f;
        }
        _time = 0;
        mBasePos = transform.localPosition;
        enabled = true;
    }

    void Update()
    {
        _time += Time.deltaTime * time_speed;
        if (_time >= mTotalTime)
        {
            transform.localPosition = mBasePos;
            enabled = false;
            if (OnEnd != null)
            {
                OnEnd(gameObject);
            }
            return;
        }

        // Finds the hop the clock is in, then places the object on that hop's parabola.
        float t = _time;
        float hop_time = mHopTime;
        float height = mHeight;
        for (int i = 0; i < mCount && t > hop_time; i++)
        {
            t -= hop_time;
            hop_time *= 0.7f;
            height *= 0.5f;
        }
        float p = t / hop_time;
        transform.localPosition = mBasePos + new Vector3(0, height * 4 * p * (1 - p), 0);
    }
}
