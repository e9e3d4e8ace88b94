// Stand-in of the Unity engine, written from the callers in src/: Canvas, CanvasGroup, CanvasRenderer and
// RenderMode hold their values; nothing is drawn.
namespace UnityEngine
{
    public enum RenderMode { }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool pixelPerfect { get; set; }
        public bool overridePixelPerfect { get; set; }
        public bool overrideSorting { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>
        /// This and renderOrder are fixed at 0 here, while Unity reports the sorting layer's value
        /// and the canvas' drawing order.
        /// </summary>
        public int cachedSortingLayerValue { get { return 0; } }
        public int renderOrder { get { return 0; } }
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }

        /// <summary>True when no Canvas is above this one.</summary>
        public bool isRootCanvas
        {
            get
            {
                for (Transform t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() != null) return false;
                return true;
            }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
    }
}
