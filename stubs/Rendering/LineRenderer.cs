// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public sealed class LineRenderer : Renderer
    {
        public bool useWorldSpace { get; set; } = true;
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5;
        public float startWidth { get; set; } = 1;
        public float endWidth { get; set; } = 1;
        public bool autodestruct { get; set; }
        public bool emitting { get; set; } = true;
    }
}
