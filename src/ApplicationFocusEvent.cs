/*
 * Application event carrying a focus flag set by the constructor; DispatchToAll passes it to
 * EventDispatcher with this class's own static listener list, not the list in ApplicationEvent.
 */
using System.Collections.Generic;

namespace GameFlow {

public sealed class ApplicationFocusEvent : ApplicationEvent {
    /// <summary>
    /// Hides ApplicationEvent._listeners, so registrations made through
    /// ApplicationEvent.AddListener are not in this list.
    /// </summary>
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>Was the application focused?</summary>
    public bool isFocused;

    /// <summary>Constructs a new ApplicationFocusEvent.</summary>
    public ApplicationFocusEvent(bool isFocused) {
        this.isFocused = isFocused;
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
} // class ApplicationFocusEvent

} // namespace GameFlow
