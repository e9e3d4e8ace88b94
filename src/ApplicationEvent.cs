/*
 * Abstract base for application events, with its own static listener list that its own
 * DispatchToAll and registration methods use.
 */
using System.Collections.Generic;

namespace GameFlow {

public abstract class ApplicationEvent : GFEvent {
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
} // class ApplicationEvent

} // namespace GameFlow
