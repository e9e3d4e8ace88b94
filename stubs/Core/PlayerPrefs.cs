// Stand-in of the Unity engine, written from the callers in src/: PlayerPrefs kept in a JSON file
// (Engine.playerPrefsPath), read on first use and written by Save.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store _store;

        internal static void Clear(bool reload) { _store = reload ? null : new Store(); }

        static Store store
        {
            get
            {
                if (_store == null)
                    _store = File.Exists(Engine.playerPrefsPath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(Engine.playerPrefsPath)) : new Store();
                return _store;
            }
        }

        public static void SetInt(string key, int value) { DeleteKey(key); store.ints[key] = value; }
        public static void SetFloat(string key, float value) { DeleteKey(key); store.floats[key] = value; }
        public static void SetString(string key, string value) { DeleteKey(key); store.strings[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return store.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return store.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return store.strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static bool HasKey(string key) { return store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            store.ints.Remove(key);
            store.floats.Remove(key);
            store.strings.Remove(key);
        }

        public static void DeleteAll() { _store = new Store(); }

        public static void Save() { File.WriteAllText(Engine.playerPrefsPath, JsonSerializer.Serialize(store)); }
    }
}
