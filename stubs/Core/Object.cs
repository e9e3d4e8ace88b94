// Stand-in of the Unity engine, written from the callers in src/: the base of every engine object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int _nextId;
        readonly int _id = ++_nextId;
        string _name = "";
        internal bool m_destroyed;

        public Object() { Engine.objects.Add(this); }

        public string name
        {
            get { return this is Component c ? c.gameObject.name : _name; }
            set { if (this is Component c) c.gameObject.name = value; else _name = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return _id; }

        public override int GetHashCode() { return _id; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && m_destroyed; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // Unity's null: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            bool aNull = a is null || a.m_destroyed, bNull = b is null || b.m_destroyed;
            return aNull && bNull;
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj != null) Engine.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.timeD + t));
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null && go.transform.parent == null) go.MoveToScene(SceneManagement.SceneManager.dontDestroyOnLoad);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, true); }

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            return (T)Cloner.Clone(original, parent, instantiateInWorldSpace);
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }

        // Objects in the loaded scenes that are active, and the loaded assets that are not GameObjects.
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (Object o in Engine.objects)
            {
                if (o.m_destroyed || !type.IsInstanceOfType(o)) continue;
                GameObject go = o is Component c ? c.gameObject : o as GameObject;
                if (go == null || go.activeInHierarchy) list.Add(o);
            }
            return list.ToArray();
        }
    }
}
