// Stand-in of the Unity engine, written from the callers in src/: Text holds its values; no layout is
// computed (min and preferred sizes are 0, flexible sizes -1).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }

        /// <summary>
        /// This is always the canvas' scale factor, while Unity uses font.fontSize over fontSize
        /// for a font that is not dynamic.
        /// </summary>
        public float pixelsPerUnit { get { Canvas c = canvas; return c != null ? c.scaleFactor : 1f; } }

        public virtual float minWidth { get { return 0f; } }
        public virtual float preferredWidth { get { return 0f; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float preferredHeight { get { return 0f; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }
    }
}
