/*
 * Event that carries the source game object inherited from GameObjectEvent and hands itself, with
 * this class's listener list, to EventDispatcher.
 */
using System.Collections.Generic;

namespace GameFlow {

public sealed class ActivationEvent : GameObjectEvent {
    /// <summary>
    /// Static, so every instance shares one list, and listeners stay in it until RemoveListener.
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
} // class ActivationEvent

} // namespace GameFlow
