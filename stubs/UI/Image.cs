// Stand-in of the Unity engine, written from the callers in src/: Image and RawImage hold their values;
// nothing is drawn. Image's preferred size is its sprite's size in UI units.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type { }
        public enum FillMethod { Radial360 = 4 }

        Sprite m_OverrideSprite;
        float m_FillAmount = 1f;

        public Sprite sprite { get; set; }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
            set { m_OverrideSprite = value; }
        }

        public Type type { get; set; }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = value < 0f ? 0f : value > 1f ? 1f : value; } }
        public bool fillClockwise { get; set; } = true;
        public int fillOrigin { get; set; }
        public bool fillCenter { get; set; } = true;
        public bool preserveAspect { get; set; }
        public float alphaHitTestMinimumThreshold { get; set; }

        public bool hasBorder
        {
            get
            {
                Sprite s = overrideSprite;
                if (s == null) return false;
                Vector4 b = s.border;
                return b.x != 0f || b.y != 0f || b.z != 0f || b.w != 0f;
            }
        }

        /// <summary>Sprite pixels per unit over the canvas' reference pixels per unit (100 each by default).</summary>
        public float pixelsPerUnit
        {
            get
            {
                Sprite s = overrideSprite;
                Canvas c = canvas;
                return (s != null ? s.pixelsPerUnit : 100f) / (c != null ? c.referencePixelsPerUnit : 100f);
            }
        }

        /// <summary>
        /// Without a sprite this is null, while Unity's Image gives the material's main texture or
        /// a white texture.
        /// </summary>
        public override Texture mainTexture { get { Sprite s = overrideSprite; return s != null ? s.texture : null; } }

        public virtual float minWidth { get { return 0f; } }
        /// <summary>
        /// The sprite's full size is used for every type, while Unity does so only for Simple and
        /// Filled images and uses the sprite's border size for Sliced and Tiled ones.
        /// </summary>
        public virtual float preferredWidth { get { Sprite s = overrideSprite; return s != null ? s.rect.width / pixelsPerUnit : 0f; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float preferredHeight { get { Sprite s = overrideSprite; return s != null ? s.rect.height / pixelsPerUnit : 0f; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public override Texture mainTexture { get { return texture; } }
    }
}
