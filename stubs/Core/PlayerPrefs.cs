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

        public static void SetInt(string key, int value) { store.strings.Remove(key); store.ints[key] = value; }
        public static void SetString(string key, string value) { store.ints.Remove(key); store.strings[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return store.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return store.strings.TryGetValue(key, out string v) ? v : defaultValue; }

        public static void Save() { File.WriteAllText(Engine.playerPrefsPath, JsonSerializer.Serialize(store)); }
    }
}
