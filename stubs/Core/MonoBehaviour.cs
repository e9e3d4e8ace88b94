// Stand-in of the Unity engine, written from the callers in src/: MonoBehaviour and ScriptableObject.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Find(GetType(), methodName, value != null);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return Coroutine.Start(this, routine, methodName);
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this && c.root == routine) c.done = true;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this && c.methodName == methodName) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this) c.done = true;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        // Awake then OnEnable run on creation.
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Messages.Invoke(so, "Awake");
            Messages.Invoke(so, "OnEnable");
            return so;
        }
    }
}
