// Stand-in of the Unity engine, written from the callers in src/: Graphic and MaskableGraphic hold their
// values; nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        Material m_Material;

        public virtual Color color { get; set; } = Color.white;

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set { m_Material = value; }
        }

        /// <summary>No default UI material is made: null.</summary>
        public virtual Material defaultMaterial { get { return null; } }
        public virtual Material materialForRendering { get { return material; } }
        public virtual Texture mainTexture { get { return null; } }

        /// <summary>Nothing is rendered, so the depth is -1.</summary>
        public int depth { get { return -1; } }

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        /// <summary>The nearest enabled Canvas on this object or above it.</summary>
        public Canvas canvas
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Canvas c = t.GetComponent<Canvas>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                CanvasRenderer r = GetComponent<CanvasRenderer>();
                return r != null ? r : gameObject.AddComponent<CanvasRenderer>();
            }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
    }
}
