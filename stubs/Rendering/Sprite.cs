// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    // Nothing here makes a sprite (src/ calls no Sprite.Create): a sprite has the values of an empty one.
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; }
        public Rect rect { get; }
        public Rect textureRect => rect;
        public Vector2 textureRectOffset => Vector2.zero;
        // In pixels from the rect's lower-left corner.
        public Vector2 pivot { get; }
        public float pixelsPerUnit { get; } = 100;
        public Vector4 border => Vector4.zero;
        public bool packed => false;
        public SpritePackingMode packingMode => SpritePackingMode.Rectangle;
        public SpritePackingRotation packingRotation => SpritePackingRotation.None;

        public Bounds bounds => new Bounds((Vector3)((rect.size * 0.5f - pivot) / pixelsPerUnit), rect.size / pixelsPerUnit);
    }

    public enum SpritePackingMode { Rectangle = 1 }

    public enum SpritePackingRotation { None }
}
