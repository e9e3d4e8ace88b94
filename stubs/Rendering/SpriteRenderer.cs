// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public Vector2 size { get; set; }
        public SpriteTileMode tileMode { get; set; }
        public float adaptiveModeThreshold { get; set; } = 0.5f;
        public SpriteMaskInteraction maskInteraction { get; set; }

        internal override Bounds LocalShape() => sprite != null ? sprite.bounds : new Bounds(Vector3.zero, Vector3.zero);
    }

    /// <summary>
    /// This enum has no Sliced value (1), which Unity's SpriteDrawMode has between Simple and
    /// Tiled.
    /// </summary>
    public enum SpriteDrawMode { Simple = 0, Tiled = 2 }

    public enum SpriteMaskInteraction { None }

    public enum SpriteTileMode { Continuous }
}
