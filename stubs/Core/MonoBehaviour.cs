// Stand-in of the Unity engine, written from the callers in src/: MonoBehaviour and ScriptableObject.
using System;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour { }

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
