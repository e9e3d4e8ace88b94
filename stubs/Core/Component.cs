// Stand-in of the Unity engine, written from the callers in src/: Component and Behaviour.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken, live, started;   // live: OnEnable sent and no OnDisable since
        internal Messages.TypeMessages messages;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        internal virtual bool enabledFlag { get { return true; } }

        public bool CompareTag(string tag) { return gameObject.tag == tag; }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type t, bool includeInactive = false) { return gameObject.GetComponentInChildren(t, includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) { return gameObject.GetComponentsInChildren(t, includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type t) { return gameObject.GetComponentInParent(t); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName) { gameObject.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { gameObject.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, parameter, options); }
        public void SendMessageUpwards(string methodName) { gameObject.SendMessageUpwards(methodName); }
        public void SendMessageUpwards(string methodName, object value) { gameObject.SendMessageUpwards(methodName, value); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { gameObject.SendMessageUpwards(methodName, value, options); }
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
