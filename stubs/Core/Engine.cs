// Stand-in of the Unity engine, written from the callers in src/: the host's side of the engine (not a
// Unity type). The host builds the first scene, calls Start, then runs frames in Unity's order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Object> objects = new List<Object>();
        internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly List<Component> _starters = new List<Component>(), _updaters = new List<Component>(),
            _lateUpdaters = new List<Component>(), _fixedUpdaters = new List<Component>();
        static readonly List<KeyValuePair<int, Action>> _later = new List<KeyValuePair<int, Action>>();
        internal static int frameIndex;
        internal static bool inFrame;
        static bool _startupMessages;
        static int _destroyed;
        static string _playerPrefsPath = Path.Combine(Path.GetTempPath(), "UnityEngine.PlayerPrefs.json");

        // Where PlayerPrefs keeps its file; setting it reads the prefs again from there.
        public static string playerPrefsPath
        {
            get { return _playerPrefsPath; }
            set { _playerPrefsPath = value; PlayerPrefs.Clear(true); }
        }

        // Raises sceneLoaded for the first scene, then calls the [RuntimeInitializeOnLoadMethod] methods of the assemblies.
        public static void Start(params Assembly[] assemblies)
        {
            SceneManager.RaiseLoaded(LoadSceneMode.Single);
            foreach (Assembly a in assemblies)
                foreach (Type t in a.GetTypes())
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))) Messages.Call(o => m.Invoke(null, null), null);
            _startupMessages = true;
        }

        public static void Frame(float deltaTime = 1f / 60f)
        {
            inFrame = true;
            frameIndex++;
            Input.NextFrame();
            Time.Advance(deltaTime);
            for (int i = 0; i < _starters.Count; i++)
            {
                Component c = _starters[i];
                if (c.live && !c.started) { c.started = true; Messages.Call(c.messages.Start, c); }
            }
            _starters.RemoveAll(c => c.started || c.m_destroyed);
            // Every fixed step owed is run in this frame, with no cap; Unity stops catching up
            // once Time.maximumDeltaTime is used in one frame.
            while (Time.fixedTimeD + Time.fixedDeltaTime <= Time.timeD + 1e-9)
            {
                Time.fixedTimeD += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Run(_fixedUpdaters, c => c.messages.FixedUpdate);
                Physics.Simulate(Time.fixedDeltaTime);
                Physics2D.Simulate(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }
            if (_startupMessages)
            {
                _startupMessages = false;
                SendToAll("OnApplicationFocus", true);
                SendToAll("OnApplicationPause", false);
            }
            Run(_updaters, c => c.messages.Update);
            Run(_lateUpdaters, c => c.messages.LateUpdate);
            for (int i = 0; i < destroyQueue.Count; i++)
                if (destroyQueue[i].Value <= Time.timeD + 1e-9)
                {
                    Object o = destroyQueue[i].Key;
                    destroyQueue.RemoveAt(i--);
                    DestroyNow(o);
                }
            for (int i = 0; i < _later.Count; i++)
                if (_later[i].Key <= frameIndex)
                {
                    Action a = _later[i].Value;
                    _later.RemoveAt(i--);
                    a();
                }
            Time.frameCount++;
            inFrame = false;
            if (_destroyed > 0)
            {
                _destroyed = 0;
                Predicate<Object> dead = o => o.m_destroyed;
                objects.RemoveAll(dead);
                _updaters.RemoveAll(dead);
                _lateUpdaters.RemoveAll(dead);
                _fixedUpdaters.RemoveAll(dead);
            }
        }

        static void Run(List<Component> list, Func<Component, Action<Object>> message)
        {
            int n = list.Count;
            for (int i = 0; i < n; i++)
            {
                Component c = list[i];
                if (c.live && c.started) Messages.Call(message(c), c);
            }
        }

        public static void RunFrames(int count, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < count; i++) Frame(deltaTime);
        }

        public static void RunSeconds(float seconds, float deltaTime = 1f / 60f)
        {
            RunFrames((int)Math.Ceiling(seconds / deltaTime - 1e-4), deltaTime);
        }

        // The player leaving or coming back to the window, or the device sleeping and waking: each sends its
        // message to every active object, as the start does.
        public static void Focus(bool focus) { SendToAll("OnApplicationFocus", focus); }
        public static void Pause(bool pause) { SendToAll("OnApplicationPause", pause); }

        // The last address that Application.OpenURL was given.
        public static string openedURL { get; internal set; }

        // The size of the screen that Screen reports, 1920 x 1080 until the host sets another.
        public static void SetScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }

        // A scene that the host can load; its build index is the order of registration.
        public static void RegisterScene(string name, Action build) { SceneManager.Register(name, build); }

        // Ends everything of the stand-in, for tests, but the assets loaded from Resources: as in Unity
        // they live for the whole run (GameFlow's statics keep them, e.g. the Built-in prefab).
        public static void Reset()
        {
            var assets = new HashSet<Object>();
            foreach (Object asset in Resources.cache.Values)
                foreach (GameObject go in asset is GameObject root ? GameObject.Descendants(root) : new GameObject[0])
                {
                    assets.Add(go);
                    assets.UnionWith(go.components);
                }
            assets.UnionWith(Resources.cache.Values);
            foreach (GameObject go in SceneManager.AllRoots()) DestroyNow(go);
            foreach (Object o in objects.ToArray()) if (!assets.Contains(o)) DestroyNow(o);
            objects.RemoveAll(o => !assets.Contains(o));
            destroyQueue.Clear();
            _starters.Clear();
            _updaters.Clear();
            _lateUpdaters.Clear();
            _fixedUpdaters.Clear();
            _later.Clear();
            SceneManager.Reset();
            Time.Reset();
            Input.ResetState();
            PlayerPrefs.Clear(false);
            SetScreenSize(1920, 1080);
            openedURL = null;
            frameIndex = 0;
            inFrame = _startupMessages = false;
            _destroyed = 0;
        }

        internal static void SendToAll(string message, object value)
        {
            foreach (GameObject root in SceneManager.AllRoots())
                foreach (GameObject go in GameObject.Descendants(root))
                    if (go.activeInHierarchy) go.Send(message, value);
        }

        internal static void Later(int frames, Action action) { _later.Add(new KeyValuePair<int, Action>(frameIndex + frames, action)); }

        internal static void Register(Component c)
        {
            Messages.TypeMessages m = c.messages = Messages.Of(c.GetType());
            if (!m.framed) return;
            _starters.Add(c);
            if (m.Update != null) _updaters.Add(c);
            if (m.LateUpdate != null) _lateUpdaters.Add(c);
            if (m.FixedUpdate != null) _fixedUpdaters.Add(c);
        }

        // Awake the first time, then OnEnable when enabled on an active GameObject.
        internal static void Enable(Component c)
        {
            if (!c.awoken) { c.awoken = true; Messages.Call(c.messages.Awake, c); }
            if (c.enabledFlag && !c.live && !c.m_destroyed && c.gameObject.activeInHierarchy)
            {
                c.live = true;
                Messages.Call(c.messages.OnEnable, c);
            }
        }

        internal static void Disable(Component c)
        {
            if (!c.live) return;
            c.live = false;
            Messages.Call(c.messages.OnDisable, c);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            _destroyed++;
            if (obj is GameObject go)
            {
                if (go.dying) return;
                go.dying = true;
                go.RefreshActive();
                var all = new List<GameObject>(GameObject.Descendants(go));
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                        if (c.awoken && !c.m_destroyed) { c.awoken = false; Messages.Call(c.messages.OnDestroy, c); }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components) c.m_destroyed = true;
                    g.m_destroyed = true;
                }
                Transform parent = go.transform.parent;
                if (parent != null)
                {
                    parent.children.Remove(go.transform);
                    if (parent.gameObject.activeInHierarchy) parent.gameObject.Send("OnTransformChildrenChanged", null);
                }
                else go.sceneData?.roots.Remove(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is silently ignored in this stub, whereas Unity refuses
                // it with an error telling the caller to destroy the GameObject instead.
                if (c is Transform) return;
                Disable(c);
                if (c.awoken) Messages.Call(c.messages.OnDestroy, c);
                c.m_destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                if (obj is ScriptableObject) { Messages.Invoke(obj, "OnDisable"); Messages.Invoke(obj, "OnDestroy"); }
                obj.m_destroyed = true;
            }
        }
    }
}
