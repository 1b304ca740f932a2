// Stand-in for Unity's engine: Time. Advanced only by EngineLoop.Frame(dt): deltaTime is
// dt * timeScale, time sums the scaled steps, unscaled values and realtimeSinceStartup sum the
// raw steps (so a test that steps frames without waiting sees time pass as the frames say).
// FixedUpdate runs once per fixedDeltaTime of scaled time (at most 1/3 s of them a frame);
// inside it deltaTime is fixedDeltaTime.
namespace UnityEngine
{
    public static class Time
    {
        private static double s_Time;
        private static double s_UnscaledTime;
        private static float s_DeltaTime;
        private static float s_UnscaledDeltaTime;
        private static int s_FrameCount;
        private static float s_TimeScale = 1f;
        private static double s_FixedTime;
        internal static bool s_InFixedStep;

        public static float time
        {
            get { return (float)s_Time; }
        }

        public static float deltaTime
        {
            get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; }
        }

        public static float unscaledTime
        {
            get { return (float)s_UnscaledTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return s_UnscaledDeltaTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)s_UnscaledTime; }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        // Unity's maximumDeltaTime: at most this much scaled time of FixedUpdate steps a frame.
        private const float MaximumDeltaTime = 1f / 3f;

        public static int frameCount
        {
            get { return s_FrameCount; }
        }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value; }
        }

        internal static void Advance(float dt)
        {
            s_FrameCount++;
            s_UnscaledDeltaTime = dt;
            s_UnscaledTime += dt;
            s_DeltaTime = dt * s_TimeScale;
            s_Time += s_DeltaTime;
        }

        // How many fixed steps this frame owes; advances fixedTime by them.
        internal static int TakeFixedSteps()
        {
            if (fixedDeltaTime <= 0f)
            {
                return 0;
            }
            double target = System.Math.Min(s_Time, s_FixedTime + MaximumDeltaTime);
            int steps = 0;
            while (s_FixedTime + fixedDeltaTime <= target + 1e-6)
            {
                s_FixedTime += fixedDeltaTime;
                steps++;
            }
            if (s_Time - s_FixedTime > MaximumDeltaTime)
            {
                s_FixedTime = s_Time - MaximumDeltaTime;
            }
            return steps;
        }

        internal static void ResetState()
        {
            s_FixedTime = 0;
            s_InFixedStep = false;
            s_Time = 0;
            s_UnscaledTime = 0;
            s_DeltaTime = 0f;
            s_UnscaledDeltaTime = 0f;
            s_FrameCount = 0;
            s_TimeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
