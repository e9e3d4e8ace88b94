using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

/// <summary>
/// End edit event. It carries the final text, and a null value is stored as it is given.
/// </summary>
public sealed class EndEditEvent : UIEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>The final text value of the text element.</summary>
    public string value;

    /// <summary>Constructs a new EndEditEvent.</summary>
    public EndEditEvent(GameObject source, string value) {
        this.source = source;
        this.value = value;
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
} // class EndEditEvent

} // namespace GameFlow
