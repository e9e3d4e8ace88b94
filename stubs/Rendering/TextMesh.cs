// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public float characterSize { get; set; } = 1;
        public float lineSpacing { get; set; } = 1;
        public float offsetZ { get; set; }
        public float tabSize { get; set; } = 4;
        public bool richText { get; set; } = true;
        public TextAnchor anchor { get; set; }
        public TextAlignment alignment { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class GUIText : Behaviour
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
    }
}
