/*
 * Mouse event using the source and position inherited from MouseEvent; DispatchToAll sends it
 * through EventDispatcher to this class's own static listener list.
 */
using System.Collections.Generic;

namespace GameFlow {

public sealed class MouseExitEvent : MouseEvent {
    /// <summary>
    /// Hides MouseEvent's list of the same name.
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
} // class MouseExitEvent

} // namespace GameFlow
