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
        internal readonly List<GameObject> roots = new List<GameObject>();
    }

    public struct Scene
    {
        readonly SceneData _data;
        internal Scene(SceneData data) { _data = data; }

        public string name { get { return _data?.name; } }
        public int buildIndex { get { return _data != null ? _data.buildIndex : -1; } }
        public string path { get { return _data != null && _data.buildIndex >= 0 ? "Assets/" + _data.name + ".unity" : ""; } }
        public GameObject[] GetRootGameObjects() { return _data != null ? _data.roots.ToArray() : new GameObject[0]; }
    }

    public static class SceneManager
    {
        internal static readonly List<KeyValuePair<string, Action>> registered = new List<KeyValuePair<string, Action>>();
        internal static readonly List<SceneData> loaded = new List<SceneData>();
        internal static SceneData active, dontDestroyOnLoad;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        static SceneManager() { Reset(); }

        internal static void Reset()
        {
            registered.Clear();
            loaded.Clear();
            sceneLoaded = null;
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

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { LoadScene(IndexOf(sceneName), mode); }

        // Inside a frame the load happens at the end of that frame, as in Unity; outside, at once.
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!Exists(sceneBuildIndex)) return;
            if (Engine.inFrame) Engine.Later(0, () => Load(sceneBuildIndex, mode));
            else Load(sceneBuildIndex, mode);
        }

        public static void LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { LoadSceneAsync(IndexOf(sceneName), mode); }

        // Completes in the next frame (nothing reads Unity's AsyncOperation, so none is returned).
        public static void LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (Exists(sceneBuildIndex)) Engine.Later(1, () => Load(sceneBuildIndex, mode));
        }

        public static void UnloadSceneAsync(int sceneBuildIndex) { UnloadSceneAsync(loaded.Find(s => s.buildIndex == sceneBuildIndex)); }
        public static void UnloadSceneAsync(string sceneName) { UnloadSceneAsync(loaded.Find(s => s.name == sceneName)); }

        static void UnloadSceneAsync(SceneData data)
        {
            if (data != null && loaded.Count > 1) Engine.Later(1, () => Unload(data));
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
            if (mode == LoadSceneMode.Additive && loaded.Contains(previous)) active = previous;
            sceneLoaded?.Invoke(new Scene(data), mode);
        }

        static void Unload(SceneData data)
        {
            foreach (GameObject go in data.roots.ToArray()) Engine.DestroyNow(go);
            loaded.Remove(data);
            if (active == data && loaded.Count > 0) active = loaded[0];
        }

        internal static void RaiseLoaded(LoadSceneMode mode) { sceneLoaded?.Invoke(new Scene(active), mode); }
    }
}
