// Stand-in for the Unity engine's Random (UnityEngine); not the engine. One shared System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random Rng = new System.Random();

        // Inclusive of both ends.
        public static float Range(float min, float max)
        {
            lock (Rng) return min + (float)Rng.NextDouble() * (max - min);
        }

        // Exclusive of max; returns min when max <= min.
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            lock (Rng) return Rng.Next(min, max);
        }

        public static float value
        {
            get { lock (Rng) return (float)Rng.NextDouble(); }
        }
    }
}
