using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

/// <summary>
/// Base for UI events. Subclass constructors set the source.
/// </summary>
public abstract class UIEvent : GFEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>source - The game object that the event involves.</summary>
    public GameObject source;

    public UIEvent() {
        // Do nothing.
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
} // class UIEvent

} // namespace GameFlow
