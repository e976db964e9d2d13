// Stand-in for Unity's Random: uniform draws.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random _random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)_random.NextDouble() * (max - min);
        }
    }
}
