// Stand-in of the Unity engine, written from the callers in src/: Instantiate's copy. A GameObject is
// copied with its children and components; serialized fields (public ones and [SerializeField] ones,
// through base classes; all fields of the engine's own components) are copied, lists, arrays and
// [Serializable] classes deeply, and references to objects inside the copied hierarchy point into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> _fields = new Dictionary<Type, FieldInfo[]>();
        static readonly HashSet<Type> _core = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject),
            typeof(GameObject), typeof(Transform)
        };

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            if (original is ScriptableObject)
            {
                var so = (ScriptableObject)Activator.CreateInstance(original.GetType(), true);
                so.name = original.name + "(Clone)";
                map[original] = so;
                CopyFields(original, so, map);
                Messages.Invoke(so, "Awake");
                Messages.Invoke(so, "OnEnable");
                return so;
            }
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                copy.name = original.name + "(Clone)";
                CopyFields(original, copy, map);
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject root = Build(source, map);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            Transform st = source.transform, rt = root.transform;
            if (parent == null || worldPositionStays)
            {
                rt.localPosition = st.position;
                rt.localRotation = st.rotation;
                rt.localScale = st.lossyScale;
            }
            root.MoveToScene(SceneManagement.SceneManager.active);
            if (parent != null) rt.SetParent(parent, worldPositionStays);
            root.RefreshActive();
            return map[original];
        }

        // The copied hierarchy, in no scene and inactive, without messages.
        static GameObject Build(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, (SceneManagement.SceneData)null);
            go.tag = source.tag;
            go.layer = source.layer;
            go.isStatic = source.isStatic;
            go.hideFlags = source.hideFlags;
            if (!source.activeSelf) go.SetActive(false);
            map[source] = go;
            if (source.transform is RectTransform) go.AddComponent(typeof(RectTransform));
            Transform t = go.transform, s = source.transform;
            t.localPosition = s.localPosition;
            t.localRotation = s.localRotation;
            t.localScale = s.localScale;
            t.hideFlags = s.hideFlags;
            map[s] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.hideFlags = c.hideFlags;
                if (c is Behaviour b) ((Behaviour)copy)._enabled = b.enabled;
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in s.children) Build(child.gameObject, map).transform.SetParent(t, false);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
            {
                object v = f.GetValue(from);
                if (Copy(ref v, map, 0)) f.SetValue(to, v);
            }
        }

        // The fields that Instantiate copies, declared in the type or its bases.
        static FieldInfo[] Fields(Type type)
        {
            if (_fields.TryGetValue(type, out FieldInfo[] cached)) return cached;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && !_core.Contains(t); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                        list.Add(f);
            }
            return _fields[type] = list.ToArray();
        }

        // Turns v into its copy; false when the value is of a kind that is not serialized.
        static bool Copy(ref object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return true;
            if (v is Object o) { if (map.TryGetValue(o, out Object c)) v = c; return true; }
            Type t = v.GetType();
            // A struct is copied whole here, whether or not it is serializable, and references
            // inside it still point at the original objects; Unity copies only the serialized
            // fields of a struct and points its references into the copy.
            if (t.IsValueType || v is string) return true;
            if (depth > 10 || v is Delegate) return false;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e = a.GetValue(i); if (Copy(ref e, map, depth + 1)) copy.SetValue(e, i); }
                v = copy;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v) { object e = item; copy.Add(Copy(ref e, map, depth + 1) ? e : null); }
                v = copy;
                return true;
            }
            if (t.IsGenericType || (t.Attributes & TypeAttributes.Serializable) == 0) return false;
            object instance = Activator.CreateInstance(t, true);
            CopyFields(v, instance, map);
            v = instance;
            return true;
        }
    }
}
