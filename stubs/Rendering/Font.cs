// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public sealed class Font : Object { }

    public enum FontStyle { }

    public enum TextAnchor { }

    public enum TextAlignment { }

    public enum HorizontalWrapMode { }

    public enum VerticalWrapMode { }
}
