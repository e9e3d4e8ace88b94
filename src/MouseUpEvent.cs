using System.Collections.Generic;

namespace GameFlow {

/// <summary>
/// Mouse up event. The asButton flag defaults to false.
/// </summary>
public sealed class MouseUpEvent : MouseEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>Was it the mouse button that was released?</summary>
    public bool asButton;

    public override void DispatchToAll() {
        EventDispatcher.DispatchEvent(this, _listeners);
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }
} // class MouseUpEvent

} // namespace GameFlow
