using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

/// <summary>
/// Base trigger data holding the source and other objects. The subclass lists hide this list.
/// </summary>
public abstract class TriggerEvent : GFEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>source - The game object that the event involves.</summary>
    public GameObject source;

    /// <summary>other - The object that triggered the collider.</summary>
    public GameObject other;

    public override void DispatchToAll() {
        EventDispatcher.DispatchEvent(this, _listeners);
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }
} // class TriggerEvent

} // namespace GameFlow
