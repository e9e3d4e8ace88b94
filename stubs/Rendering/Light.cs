// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
        public float bounceIntensity { get; set; } = 1;
        public float range { get; set; } = 10;
        public float spotAngle { get; set; } = 30;
        public Texture cookie { get; set; }
        public float cookieSize { get; set; } = 10;
        public Flare flare { get; set; }
        public int cullingMask { get; set; } = -1;
        public LightRenderMode renderMode { get; set; }
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; } = 1;
        public float shadowBias { get; set; } = 0.05f;
        public float shadowNormalBias { get; set; } = 0.4f;
        /// <summary>
        /// Always 0 here, where Unity counts the command buffers added to the light.
        /// </summary>
        public int commandBufferCount => 0;
    }

    public enum LightType { Point = 2 }

    public enum LightShadows { }

    public enum LightRenderMode { }
}
