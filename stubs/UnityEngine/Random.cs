// Stand-in for Unity's Random (UnityEngine): seedable; Range(int,int) excludes max, Range(float,float) includes it.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random r = new System.Random();
        static int s;
        public static int seed { get { return s; } set { s = value; r = new System.Random(value); } }
        public static void InitState(int seed) { Random.seed = seed; }
        public static float value { get { return (float)r.NextDouble(); } }
        public static int Range(int min, int max) { return min >= max ? min : r.Next(min, max); }
        /// <summary>
        /// NextDouble stays below 1, so max never returns; Unity's can.
        /// </summary>
        public static float Range(float min, float max) { return min + (max - min) * value; }
        public static Vector3 insideUnitSphere { get { Vector3 v; do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f); return v; } }
        public static Vector2 insideUnitCircle { get { Vector2 v; do v = new Vector2(Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f); return v; } }
        public static Vector3 onUnitSphere { get { return insideUnitSphere.normalized; } }
    }
}
