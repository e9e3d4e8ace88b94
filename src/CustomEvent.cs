using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

/// <summary>
/// Custom event served from one shared instance, so each GetEvent call overwrites the data the
/// previous call returned.
/// </summary>
public sealed class CustomEvent : GFEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>data - Data associated with the event.</summary>
    public Variable data;

    /// <summary>kind - String that is used for filtering, sorting, etc. Empty if not provided.</summary>
    public string kind = "";

    /// <summary>source - The game object that triggered the event (if there is one).</summary>
    public GameObject source;

    /// <summary>Constructs a new CustomEvent.</summary>
    private CustomEvent() {
        // Do nothing.
    }

    /// <summary>Constructs a new CustomEvent.</summary>
    public static CustomEvent GetEvent(GameObject source, string kind, Variable data) {
        // All three fields are reassigned on every call, so no value carries over between calls. A
        // null kind replaces the default empty string.
        _event.source = source;
        _event.kind = kind;
        _event.data = data;
        return _event;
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

    /// <summary>
    /// This single instance is created once with the class and is reused by every GetEvent call.
    /// </summary>
    private static CustomEvent _event = new CustomEvent();
} // class CustomEvent

} // namespace GameFlow
