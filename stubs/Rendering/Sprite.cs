// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
        {
            return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 textureRectOffset => Vector2.zero;
        // In pixels from the rect's lower-left corner.
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100;
        public Vector4 border => Vector4.zero;
        public bool packed => false;
        public SpritePackingMode packingMode => SpritePackingMode.Rectangle;
        public SpritePackingRotation packingRotation => SpritePackingRotation.None;

        public Bounds bounds
        {
            get
            {
                Vector2 size = rect.size / pixelsPerUnit;
                return new Bounds((Vector3)(size * 0.5f - pivot / pixelsPerUnit), new Vector3(size.x, size.y, 0));
            }
        }
    }

    public enum SpritePackingMode
    {
        Tight,
        Rectangle
    }

    public enum SpritePackingRotation
    {
        None = 0,
        FlipHorizontal = 1,
        FlipVertical = 2,
        Rotate180 = 3,
        Any = 15
    }
}
