/*
 * Timer event whose constructor forwards the Timer to TimerEvent as source; DispatchToAll sends it
 * through EventDispatcher to this class's own static listener list.
 */
using System.Collections.Generic;

namespace GameFlow {

public sealed class TimerExpireEvent : TimerEvent {
    /// <summary>
    /// Hides TimerEvent's list, so registrations made there are not in this one.
    /// </summary>
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>Constructs a new TimerExpireEvent.</summary>
    public TimerExpireEvent(Timer source) : base(source) {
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
} // class TimerExpireEvent

} // namespace GameFlow
