// Stand-in of the Unity engine, written from the callers in src/: CanvasScaler holds its values.
namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
        public enum ScaleMode { }
        public enum ScreenMatchMode { }
        public enum Unit { Points = 3 }

        public ScaleMode uiScaleMode { get; set; }
        public float referencePixelsPerUnit { get; set; } = 100f;
        /// <summary>
        /// Nothing passes this value on to the Canvas, while Unity's CanvasScaler sets the canvas'
        /// scaleFactor itself.
        /// </summary>
        public float scaleFactor { get; set; } = 1f;
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }
        public Unit physicalUnit { get; set; } = Unit.Points;
        public float fallbackScreenDPI { get; set; } = 96f;
        public float defaultSpriteDPI { get; set; } = 96f;
        public float dynamicPixelsPerUnit { get; set; } = 1f;
    }
}
