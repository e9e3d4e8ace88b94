// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public sealed class Projector : Behaviour
    {
        public Material material { get; set; }
        public float nearClipPlane { get; set; } = 0.1f;
        public float farClipPlane { get; set; } = 100;
        public float fieldOfView { get; set; } = 60;
        public float aspectRatio { get; set; } = 1;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 2;
        public int ignoreLayers { get; set; }
    }

    public sealed class Skybox : Behaviour
    {
        public Material material { get; set; }
    }

    public sealed class LensFlare : Behaviour
    {
        public Flare flare { get; set; }
        public Color color { get; set; } = Color.white;
        public float brightness { get; set; } = 1;
        public float fadeSpeed { get; set; } = 3;
    }

    public sealed class Flare : Object
    {
    }
}
