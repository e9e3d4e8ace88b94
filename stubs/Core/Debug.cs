// Stand-in of the Unity engine, written from the callers in src/: Debug prints on the console.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Log(object message, Object context) { Console.WriteLine(message); }
        public static void LogWarning(object message, Object context) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
        public static void LogError(object message, Object context) { Console.WriteLine(message); }
        public static void LogException(Exception exception) { Console.WriteLine(exception); }
    }
}
