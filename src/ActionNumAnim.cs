using UnityEngine;

/// <summary>
/// Rolls the number on a label from one value to another over a given time. The component
/// disables itself when the target is shown.
/// </summary>
public class ActionNumAnim : MonoBehaviour
{
    /// <summary>
    /// Seconds since the roll started, and the length of the roll.
    /// </summary>
    public float mTime;
    public float mTotalTime;

    private UILabel mLabel;
    private int mFrom;
    private int mTo;
    private int mCur;

    public void StartPlay(UILabel lb, float time, int from, int to)
    {
        mLabel = lb;
        mFrom = from;
        mTo = to;
        mTotalTime = time;
        mTime = 0;
        SetValue(from);
        enabled = true;
    }

    /// <summary>
    /// Rolls on from the value shown now to a new target.
    /// </summary>
    public void ResetTarget(float time, int to)
    {
        StartPlay(mLabel, time, mCur, to);
    }

    void Update()
    {
        mTime += Time.deltaTime;
        if (mTime >= mTotalTime)
        {
            SetValue(mTo);
            enabled = false;
            return;
        }
        // For example from 0 to 1000 over 2 s shows 250 after 0.5 s.
        SetValue((int)(mFrom + (long)(mTo - mFrom) * mTime / mTotalTime));
    }

    private void SetValue(int value)
    {
        mCur = value;
        if (mLabel != null)
        {
            mLabel.text = value.ToString();
        }
    }
}
