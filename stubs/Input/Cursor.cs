// Stand-in of the Unity engine, written from the callers in src/: the cursor's state is kept, nothing is drawn.
namespace UnityEngine
{
    public enum CursorLockMode { None = 0 }

    public enum CursorMode { Auto = 0 }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }
}
