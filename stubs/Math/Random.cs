// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) { rng = new System.Random(seed); }

        public static float value => (float)rng.NextDouble();

        // Both ends can come out.
        public static float Range(float min, float max) => min + (max - min) * (float)(rng.Next(0x1000001) / (double)0x1000000);

        // max is left out (when max < min the range runs the other way).
        public static int Range(int min, int max) => min == max ? min : min + (int)(rng.NextDouble() * ((double)max - min));

        public static Vector3 onUnitSphere
        {
            get
            {
                // z uniform in [-1, 1] and a uniform angle give a uniform point on the sphere.
                float z = Range(-1f, 1f), t = Range(0f, 2 * Mathf.PI), r = Mathf.Sqrt(1 - z * z);
                return new Vector3(r * Mathf.Cos(t), r * Mathf.Sin(t), z);
            }
        }

        public static Vector3 insideUnitSphere => onUnitSphere * Mathf.Pow(value, 1f / 3f);

        public static Vector2 insideUnitCircle
        {
            get
            {
                float t = Range(0f, 2 * Mathf.PI), r = Mathf.Sqrt(value);
                return new Vector2(r * Mathf.Cos(t), r * Mathf.Sin(t));
            }
        }
    }
}
