// Stand-in of the Unity engine, written from the callers in src/: key, button, axis and mouse state that the host
// sets through the Set* methods and that NextFrame turns into the frame's state (Down/Up only in the frame of the change).
using System.Collections.Generic;

namespace UnityEngine
{
    // Key codes are Unity's numbers (scenes store them); only the names that callers use are here.
    public enum KeyCode { Space = 32 }

    public static class Input
    {
        // Held state of one kind of input: 'set' is what the host set, 'held' what the frame sees.
        class State<T>
        {
            readonly HashSet<T> set = new HashSet<T>(), held = new HashSet<T>(), down = new HashSet<T>(), up = new HashSet<T>();

            public void Set(T key, bool pressed) { if (pressed) set.Add(key); else set.Remove(key); }
            public bool Get(T key) => held.Contains(key);
            public bool Down(T key) => down.Contains(key);
            public bool Up(T key) => up.Contains(key);
            public bool Any => held.Count > 0;
            public bool AnyDown => down.Count > 0;

            public void NextFrame()
            {
                down.Clear(); up.Clear();
                foreach (var k in set) if (!held.Contains(k)) down.Add(k);
                foreach (var k in held) if (!set.Contains(k)) up.Add(k);
                held.Clear(); held.UnionWith(set);
            }

            public void Clear() { set.Clear(); held.Clear(); down.Clear(); up.Clear(); }
        }

        static readonly State<KeyCode> keys = new State<KeyCode>();
        static readonly State<string> buttons = new State<string>();
        static readonly State<int> mouseButtons = new State<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; private set; }
        public static bool anyKey => keys.Any || buttons.Any || mouseButtons.Any;
        public static bool anyKeyDown => keys.AnyDown || buttons.AnyDown || mouseButtons.AnyDown;

        public static bool GetKey(KeyCode key) => keys.Get(key);
        public static bool GetKeyDown(KeyCode key) => keys.Down(key);
        public static bool GetKeyUp(KeyCode key) => keys.Up(key);
        public static bool GetButton(string buttonName) => buttons.Get(buttonName);
        public static bool GetButtonDown(string buttonName) => buttons.Down(buttonName);
        public static bool GetButtonUp(string buttonName) => buttons.Up(buttonName);
        public static bool GetMouseButton(int button) => mouseButtons.Get(button);
        public static bool GetMouseButtonDown(int button) => mouseButtons.Down(button);
        public static bool GetMouseButtonUp(int button) => mouseButtons.Up(button);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        // Host side.
        public static void SetKey(KeyCode key, bool pressed) => keys.Set(key, pressed);
        public static void SetButton(string buttonName, bool pressed) => buttons.Set(buttonName, pressed);
        public static void SetMouseButton(int button, bool pressed) => mouseButtons.Set(button, pressed);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void SetMousePosition(Vector3 position) => mousePosition = position;

        /// <summary>Called at the start of each frame: changes set since the last call show as Down/Up in this
        /// frame; then the OnMouse* messages go to the collider under the pointer.</summary>
        public static void NextFrame()
        {
            keys.NextFrame();
            buttons.NextFrame();
            mouseButtons.NextFrame();
            MouseEvents.Send();
        }

        public static void ResetState()
        {
            keys.Clear(); buttons.Clear(); mouseButtons.Clear(); axes.Clear();
            mousePosition = Vector3.zero;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            MouseEvents.Reset();
        }
    }
}
