// Stand-in of the Unity engine, written from the callers in src/: GameObject, its components and activation.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal SceneData sceneData;      // kept on root objects; null for a prefab asset
        internal bool activeInHierarchyFlag, dying;
        bool _activeSelf = true;
        Transform _transform;

        public GameObject(string name) : this(name, SceneManager.active) { }

        // scene null: a prefab asset, in no scene and never active in the hierarchy.
        internal GameObject(string name, SceneData scene)
        {
            this.name = name;
            _transform = new Transform();
            _transform.gameObject = this;
            components.Add(_transform);
            Engine.Register(_transform);
            if (scene != null) { sceneData = scene; scene.roots.Add(this); activeInHierarchyFlag = true; }
        }

        public Transform transform { get { return _transform; } }
        /// <summary>
        /// Any string is accepted in this stub, whereas Unity rejects a tag that is not defined in
        /// the project's tags with an error.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any number is kept in this stub, whereas Unity reports an error for a layer outside 0 to
        /// 31.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy { get { return activeInHierarchyFlag; } }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            RefreshActive();
        }

        // Brings activeInHierarchy in line with activeSelf and the parent, sending Awake, OnEnable and
        // OnDisable down the hierarchy where it changes.
        internal void RefreshActive()
        {
            Transform parent = _transform.parent;
            bool now = _activeSelf && !dying && (parent != null ? parent.gameObject.activeInHierarchyFlag : sceneData != null);
            if (now == activeInHierarchyFlag) return;
            activeInHierarchyFlag = now;
            foreach (Component c in components.ToArray())
            {
                if (activeInHierarchyFlag != now) return;
                if (now) Engine.Enable(c); else Engine.Disable(c);
            }
            foreach (Transform child in _transform.children.ToArray()) child.gameObject.RefreshActive();
        }

        internal void MoveToScene(SceneData target)
        {
            sceneData?.roots.Remove(this);
            sceneData = target;
            target.roots.Add(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) || componentType == typeof(Transform))
            {
                if (componentType == typeof(RectTransform) && !(_transform is RectTransform)) ReplaceTransform(new RectTransform());
                return _transform;
            }
            // RequireComponent attributes are not honoured in this stub, whereas Unity first adds
            // the components that the new type requires.
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (activeInHierarchyFlag) Engine.Enable(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.Register(c);
        }

        void ReplaceTransform(Transform t)
        {
            Transform old = _transform;
            t.gameObject = this;
            Engine.Register(t);
            t.CopyFrom(old);
            components[0] = t;
            _transform = t;
            old.m_destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }

        public Component[] GetComponents(Type type) { return components.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            Component[] found = GetComponentsInChildren(type, includeInactive);
            return found.Length > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            CollectInChildren(type, includeInactive, list);
            return list.ToArray();
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !activeInHierarchyFlag) return;
            foreach (Component c in components) if (type.IsInstanceOfType(c)) list.Add(c);
            foreach (Transform child in _transform.children) child.gameObject.CollectInChildren(type, includeInactive, list);
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = _transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchyFlag) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public Component[] GetComponentsInParent(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            for (Transform t = _transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchyFlag) list.AddRange(t.gameObject.GetComponents(type));
            return list.ToArray();
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Check(Send(methodName, value), "SendMessage", methodName, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            Check(Broadcast(methodName, parameter), "BroadcastMessage", methodName, options);
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = _transform; t != null; t = t.parent) received |= t.gameObject.Send(methodName, value);
            Check(received, "SendMessageUpwards", methodName, options);
        }

        static void Check(bool received, string call, string methodName, SendMessageOptions options)
        {
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError(call + " " + methodName + " has no receiver!");
        }

        internal bool Send(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray()) received |= !c.m_destroyed && Messages.Send(c, methodName, value);
            return received;
        }

        bool Broadcast(string methodName, object value)
        {
            if (!activeInHierarchyFlag) return false;
            bool received = Send(methodName, value);
            foreach (Transform child in _transform.children.ToArray()) received |= child.gameObject.Broadcast(methodName, value);
            return received;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject root in SceneManager.AllRoots())
            {
                if (!root.activeInHierarchyFlag) continue;
                GameObject found = name.Contains("/") ? FindPath(root, name) : FindName(root, name);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject FindName(GameObject root, string name)
        {
            foreach (GameObject go in Descendants(root)) if (go.activeInHierarchyFlag && go.name == name) return go;
            return null;
        }

        // A path of names separated by '/', from a root when it starts with '/', else from any object.
        static GameObject FindPath(GameObject root, string path)
        {
            string[] parts = path.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject candidate in path.StartsWith("/") ? new[] { root } : Descendants(root))
            {
                if (candidate.name != parts[0]) continue;
                Transform t = parts.Length > 1 ? candidate._transform.Find(parts[1]) : candidate._transform;
                if (t != null && t.gameObject.activeInHierarchyFlag) return t.gameObject;
            }
            return null;
        }

        internal static IEnumerable<GameObject> Descendants(GameObject go)
        {
            yield return go;
            foreach (Transform child in go._transform.children.ToArray())
                foreach (GameObject d in Descendants(child.gameObject)) yield return d;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject root in SceneManager.AllRoots())
                foreach (GameObject go in Descendants(root))
                    if (go.activeInHierarchyFlag && go.tag == tag) list.Add(go);
            return list.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            switch (type)
            {
                case PrimitiveType.Sphere: go.AddComponent<SphereCollider>(); break;
                case PrimitiveType.Capsule:
                case PrimitiveType.Cylinder: go.AddComponent<CapsuleCollider>(); break;
                case PrimitiveType.Cube: go.AddComponent<BoxCollider>(); break;
                default: go.AddComponent<MeshCollider>(); break;
            }
            return go;
        }
    }
}
