// Stand-in, not Unity: random numbers from System.Random.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            // NextDouble stays below 1, so maxInclusive comes out only through float rounding,
            // while Unity's float range includes it.
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do
                {
                    v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                } while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
                return v;
            }
        }
    }
}
