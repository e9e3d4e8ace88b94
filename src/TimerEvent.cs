using System.Collections.Generic;

namespace GameFlow {

/// <summary>
/// Base for timer events. The constructor requires a Timer source, and subclasses pass it through
/// base.
/// </summary>
public abstract class TimerEvent : GFEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>source - The Timer that the event involves.</summary>
    public Timer source;

    /// <summary>Constructs a new TimerEvent.</summary>
    public TimerEvent(Timer source) {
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
} // class TimerEvent

} // namespace GameFlow
