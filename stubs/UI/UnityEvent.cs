// Stand-in of the Unity engine, written from the callers in src/: UnityEvent and UnityAction.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal readonly List<System.Delegate> m_Calls = new List<System.Delegate>();

        public void RemoveAllListeners() { m_Calls.Clear(); }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction call) { m_Calls.Remove(call); }

        public void Invoke()
        {
            foreach (System.Delegate call in m_Calls.ToArray()) ((UnityAction)call)();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { m_Calls.Remove(call); }

        public void Invoke(T0 arg0)
        {
            foreach (System.Delegate call in m_Calls.ToArray()) ((UnityAction<T0>)call)(arg0);
        }
    }
}
