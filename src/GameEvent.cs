/*
 * Abstract base for game-state events; the protected constructor means only subclasses create
 * instances, and its own static listener list serves its DispatchToAll.
 */
using System.Collections.Generic;

namespace GameFlow {

public abstract class GameEvent : GFEvent {
    /// <summary>
    /// Subclasses that declare their own _listeners hide this field.
    /// </summary>
    private static List<IEventListener> _listeners = new List<IEventListener>();

    public override void DispatchToAll() {
        EventDispatcher.DispatchEvent(this, _listeners);
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }

    protected GameEvent() {
        // Do nothing.
    }
} // class GameEvent

} // namespace GameFlow
