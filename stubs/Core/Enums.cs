// Stand-in of the Unity engine, written from the callers in src/: the engine's small enums.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Only three of Unity's HideFlags are here, at Unity's values; DontSave, HideAndDontSave and
    /// the other flags are missing.
    /// </summary>
    [Flags]
    public enum HideFlags
    {
        HideInHierarchy = 1, HideInInspector = 2, NotEditable = 8
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public enum Space { World = 0, Self = 1 }

    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

    public enum DeviceType { Handheld = 1, Console = 2, Desktop = 3 }

    public enum RuntimePlatform
    {
        OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17,
        PS4 = 25, XboxOne = 27, Switch = 32
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }
}
