using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

/// <summary>
/// Base mouse data holding the source and the screen position. The subclass lists hide this list.
/// </summary>
public abstract class MouseEvent : GFEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>source - The game object that the event involves.</summary>
    public GameObject source;

    /// <summary>position - Position relative to the screen where the event occurred.</summary>
    public Vector2 position;

    public override void DispatchToAll() {
        EventDispatcher.DispatchEvent(this, _listeners);
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }
} // class MouseEvent

} // namespace GameFlow
