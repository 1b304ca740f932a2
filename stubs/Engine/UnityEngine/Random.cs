// Stand-in for Unity's engine: Random, real pseudo-randomness from System.Random
// (Range(int, int) excludes max; Range(float, float) includes both ends).
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_Random = new System.Random();

        public static float value
        {
            get { return (float)s_Random.NextDouble(); }
        }

        public static int Range(int min, int max)
        {
            if (min >= max)
            {
                return min;
            }
            return s_Random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)s_Random.NextDouble() * (max - min);
        }
    }
}
