/*
 * Collision event built on CollisionEvent's source, other, contact point and velocity;
 * DispatchToAll sends it through EventDispatcher to this class's own static listener list.
 */
using System.Collections.Generic;

namespace GameFlow {

public sealed class CollisionStayEvent : CollisionEvent {
    /// <summary>
    /// Hides CollisionEvent's list of the same name.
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
} // class CollisionStayEvent

} // namespace GameFlow
