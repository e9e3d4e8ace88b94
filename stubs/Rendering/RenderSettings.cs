// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public sealed class RenderSettings : Object
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1);
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; } = 0;
        public static float fogEndDistance { get; set; } = 300;
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1);
        public static float haloStrength { get; set; } = 0.5f;
        public static float flareStrength { get; set; } = 1;
        public static float flareFadeSpeed { get; set; } = 3;
        public static Material skybox { get; set; }
    }

    public enum FogMode { ExponentialSquared = 3 }
}
