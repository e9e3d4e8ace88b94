using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

/// <summary>
/// Double click event. The source is set in the constructor, and position stays zero unless the
/// caller assigns it.
/// </summary>
public sealed class DoubleClickEvent : UIEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>position - Position relative to the screen where the event occurred.</summary>
    public Vector2 position;

    /// <summary>Constructs a new DoubleClickEvent.</summary>
    public DoubleClickEvent(GameObject source) {
        this.source = source;
    }

    public override void DispatchToAll() {
        EventDispatcher.DispatchEvent(this, _listeners);
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }
} // class DoubleClickEvent

} // namespace GameFlow
