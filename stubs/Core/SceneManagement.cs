// Stand-in of the Unity engine, written from the callers in src/: scenes that the host registers by
// name and build index (Engine.RegisterScene), loaded, unloaded and reported like Unity's.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal sealed class SceneData
    {
        internal string name;
        internal int buildIndex;
        internal bool isLoaded = true;
        internal readonly List<GameObject> roots = new List<GameObject>();
    }

    public struct Scene
    {
        readonly SceneData _data;
        internal Scene(SceneData data) { _data = data; }

        public string name { get { return _data?.name; } }
        public int buildIndex { get { return _data != null ? _data.buildIndex : -1; } }
        public string path { get { return _data != null && _data.buildIndex >= 0 ? "Assets/" + _data.name + ".unity" : ""; } }
        public bool isLoaded { get { return _data != null && _data.isLoaded; } }
        public bool IsValid() { return _data != null; }
        public GameObject[] GetRootGameObjects() { return _data != null ? _data.roots.ToArray() : new GameObject[0]; }

        public static bool operator ==(Scene a, Scene b) { return a._data == b._data; }
        public static bool operator !=(Scene a, Scene b) { return a._data != b._data; }
        public override bool Equals(object other) { return other is Scene s && s._data == _data; }
        public override int GetHashCode() { return _data != null ? _data.GetHashCode() : 0; }
    }

    public static class SceneManager
    {
        internal static readonly List<KeyValuePair<string, Action>> registered = new List<KeyValuePair<string, Action>>();
        internal static readonly List<SceneData> loaded = new List<SceneData>();
        internal static SceneData active, dontDestroyOnLoad;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        static SceneManager() { Reset(); }

        internal static void Reset()
        {
            registered.Clear();
            loaded.Clear();
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
            active = new SceneData { name = "Main", buildIndex = 0 };
            loaded.Add(active);
            dontDestroyOnLoad = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1 };
        }

        internal static void Register(string name, Action build)
        {
            registered.Add(new KeyValuePair<string, Action>(name, build));
            if (registered.Count == 1 && loaded.Count > 0 && loaded[0].buildIndex == 0) loaded[0].name = name;
        }

        internal static IEnumerable<GameObject> AllRoots()
        {
            foreach (SceneData s in loaded.ToArray()) foreach (GameObject go in s.roots.ToArray()) yield return go;
            foreach (GameObject go in dontDestroyOnLoad.roots.ToArray()) yield return go;
        }

        public static int sceneCount { get { return loaded.Count; } }
        public static int sceneCountInBuildSettings { get { return Math.Max(1, registered.Count); } }

        public static Scene GetActiveScene() { return new Scene(active); }
        public static Scene GetSceneAt(int index) { return new Scene(loaded[index]); }
        public static Scene GetSceneByName(string name) { return new Scene(loaded.Find(s => s.name == name)); }
        public static Scene GetSceneByBuildIndex(int buildIndex) { return new Scene(loaded.Find(s => s.buildIndex == buildIndex)); }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { LoadScene(IndexOf(sceneName), mode); }

        // Inside a frame the load happens at the end of that frame, as in Unity; outside, at once.
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!Exists(sceneBuildIndex)) return;
            if (Engine.inFrame) Engine.Later(0, () => Load(sceneBuildIndex, mode));
            else Load(sceneBuildIndex, mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return LoadSceneAsync(IndexOf(sceneName), mode);
        }

        // Completes in the next frame.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!Exists(sceneBuildIndex)) return null;
            var op = new AsyncOperation();
            Engine.Later(1, () => { Load(sceneBuildIndex, mode); op.Complete(); });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { return UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex)); }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            SceneData data = loaded.Find(s => new Scene(s) == scene);
            if (data == null || loaded.Count < 2) return null;
            var op = new AsyncOperation();
            Engine.Later(1, () => { Unload(data); op.Complete(); });
            return op;
        }

        static int IndexOf(string name) { return registered.FindIndex(r => r.Key == name); }

        static bool Exists(int index)
        {
            if (index >= 0 && index < registered.Count) return true;
            Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not registered.");
            return false;
        }

        static void Load(int index, LoadSceneMode mode)
        {
            SceneData previous = active;
            if (mode == LoadSceneMode.Single) foreach (SceneData s in loaded.ToArray()) Unload(s);
            var data = new SceneData { name = registered[index].Key, buildIndex = index };
            loaded.Add(data);
            active = data;
            if (mode == LoadSceneMode.Single) Time.levelLoadTime = Time.timeD;
            registered[index].Value?.Invoke();
            if (mode == LoadSceneMode.Additive && previous.isLoaded) active = previous;
            else activeSceneChanged?.Invoke(new Scene(previous), new Scene(data));
            sceneLoaded?.Invoke(new Scene(data), mode);
        }

        static void Unload(SceneData data)
        {
            foreach (GameObject go in data.roots.ToArray()) Engine.DestroyNow(go);
            data.isLoaded = false;
            loaded.Remove(data);
            if (active == data && loaded.Count > 0) active = loaded[0];
            sceneUnloaded?.Invoke(new Scene(data));
        }

        internal static void RaiseLoaded(LoadSceneMode mode) { sceneLoaded?.Invoke(new Scene(active), mode); }
    }
}
