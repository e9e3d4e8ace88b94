/*
 * Application event with no data of its own; DispatchToAll hands it to EventDispatcher with this
 * class's own static listener list.
 */
using System.Collections.Generic;

namespace GameFlow {

public sealed class ApplicationInitEvent : ApplicationEvent {
    /// <summary>
    /// Kept apart from the ApplicationEvent list, which this field hides.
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
} // class ApplicationInitEvent

} // namespace GameFlow
