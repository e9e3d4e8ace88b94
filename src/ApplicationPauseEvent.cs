/*
 * Application event carrying a paused flag set at construction; DispatchToAll passes it to
 * EventDispatcher with this class's own static listener list.
 */
using System.Collections.Generic;

namespace GameFlow {

public sealed class ApplicationPauseEvent : ApplicationEvent {
    /// <summary>
    /// Hides ApplicationEvent._listeners, so registering on ApplicationEvent does not add a
    /// listener to this list.
    /// </summary>
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>Was the application paused?</summary>
    public bool isPaused;

    /// <summary>Constructs a new ApplicationPauseEvent.</summary>
    public ApplicationPauseEvent(bool isPaused) {
        this.isPaused = isPaused;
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
} // class ApplicationPauseEvent

} // namespace GameFlow
