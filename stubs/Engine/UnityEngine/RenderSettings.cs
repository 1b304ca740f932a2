// Stand-in for Unity's engine: RenderSettings (the scene's fog settings) hold their
// values and draw nothing; EngineLoop.Reset restores the defaults.
namespace UnityEngine
{
    public sealed class RenderSettings : Object
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static FogMode fogMode { get; set; }

        static RenderSettings()
        {
            ResetState();
        }

        internal static void ResetState()
        {
            fog = false;
            fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
            fogDensity = 0.01f;
            fogMode = FogMode.ExponentialSquared;
        }
    }

    public enum FogMode
    {
        Linear = 1,
        Exponential = 2,
        ExponentialSquared = 3
    }
}
