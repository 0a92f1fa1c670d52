// Stand-in for Unity's Random, written for this project; not Unity's code.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random source = new System.Random();

        public static void InitState(int seed) => source = new System.Random(seed);

        /// <summary>Excludes max.</summary>
        public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);

        /// <summary>Includes max.</summary>
        public static float Range(float min, float max) => min + (float)(source.NextDouble() * (max - min));
    }
}
