using System.Collections.Generic;

namespace GameFlow {

/// <summary>
/// Base for keyboard events. The static list here is hidden by the subclass lists.
/// </summary>
public abstract class KeyboardEvent : GFEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>key - The key that is involved in the event.</summary>
    public Key key;

    public override void DispatchToAll() {
        EventDispatcher.DispatchEvent(this, _listeners);
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }
} // class KeyboardEvent

} // namespace GameFlow
