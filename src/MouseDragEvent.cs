/*
 * Mouse event that adds a movement delta to MouseEvent's source and position; DispatchToAll hands
 * it to EventDispatcher with this class's static listener list.
 */
using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

public sealed class MouseDragEvent : MouseEvent {
    /// <summary>
    /// Hides MouseEvent's list of the same name.
    /// </summary>
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>delta - The amount of movement.</summary>
    public Vector2 delta;

    public override void DispatchToAll() {
        EventDispatcher.DispatchEvent(this, _listeners);
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }
} // class MouseDragEvent

} // namespace GameFlow
