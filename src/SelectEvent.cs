/*
 * UI event whose constructor records the source game object; DispatchToAll passes it to
 * EventDispatcher with this class's static listener list.
 */
using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

public sealed class SelectEvent : UIEvent {
    /// <summary>
    /// Hides UIEvent._listeners, so registrations made through UIEvent.AddListener are not in this
    /// list.
    /// </summary>
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>Constructs a new SelectEvent.</summary>
    public SelectEvent(GameObject source) {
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
} // class SelectEvent

} // namespace GameFlow
