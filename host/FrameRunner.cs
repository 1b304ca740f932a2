using System.Diagnostics;
using System.Threading;

/// <summary>
/// Runs the engine stand-in's frames, 30 a second: in real time for the host, without waiting for tests.
/// </summary>
public class FrameRunner
{
    public const float FrameTime = 1f / 30f;
    public bool RealTime = true;
    readonly Stopwatch mClock = Stopwatch.StartNew();
    double mNextFrame = 0;

    public void Run(int count)
    {
        for (int i = 0; i < count; i++)
        {
            double wait = mNextFrame - mClock.Elapsed.TotalSeconds;
            if (RealTime && wait > 0)
            {
                Thread.Sleep((int)(wait * 1000));
            }
            mNextFrame = mClock.Elapsed.TotalSeconds + FrameTime;
            UnityEngine.EngineLoop.Frame(FrameTime);
        }
    }

    public void RunFor(float seconds)
    {
        Run((int)(seconds / FrameTime + 0.5f));
    }
}
