using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

/// <summary>
/// Pointer exit event. Position stays zero unless the caller assigns it before dispatch.
/// </summary>
public sealed class PointerExitEvent : UIEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>position - Position relative to the screen where the event occurred.</summary>
    public Vector2 position;

    /// <summary>Constructs a new PointerExitEvent.</summary>
    public PointerExitEvent(GameObject source) {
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
} // class PointerExitEvent

} // namespace GameFlow
