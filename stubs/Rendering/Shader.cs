// Stand-in of the Unity engine, written from the callers in src/.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        // There are no shader files here: Find gives one Shader per name, the same one each time.
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly HashSet<string> globalKeywords = new HashSet<string>();

        public bool isSupported => true;

        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!shaders.TryGetValue(name, out Shader s))
                shaders[name] = s = new Shader { name = name };
            return s;
        }

        public static void EnableKeyword(string keyword) { globalKeywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { globalKeywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) => globalKeywords.Contains(keyword);
    }
}
