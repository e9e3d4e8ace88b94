// Stand-in of the Unity engine, written from the callers in src/: Component and Behaviour.
namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken, live, started;   // live: OnEnable sent and no OnDisable since
        internal Messages.TypeMessages messages;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        internal virtual bool enabledFlag { get { return true; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;

        internal override bool enabledFlag { get { return _enabled; } }

        // Toggling sends OnEnable or OnDisable when the GameObject is active.
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (gameObject == null || !gameObject.activeInHierarchy || m_destroyed) return;
                if (value) Engine.Enable(this); else Engine.Disable(this);
            }
        }
    }
}
