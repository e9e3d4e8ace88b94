// Stand-in of the Unity engine, written from the callers in src/: Shadow and Outline hold their values.
namespace UnityEngine.UI
{
    public class Shadow : MonoBehaviour
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
        public bool useGraphicAlpha { get; set; } = true;
    }

    public class Outline : Shadow
    {
    }
}
