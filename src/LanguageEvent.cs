/*
 * Event carrying a Language value set by its constructor; DispatchToAll passes the instance to
 * EventDispatcher with the static listener list that AddListener fills.
 */
using System.Collections.Generic;

namespace GameFlow {

public sealed class LanguageEvent : GFEvent {
    /// <summary>
    /// Static, so one list serves every instance, and listeners stay registered until
    /// RemoveListener is called with them.
    /// </summary>
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>language - Language event involves.</summary>
    public Language language;

    /// <summary>Constructs a new LanguageEvent.</summary>
    public LanguageEvent(Language language) {
        this.language = language;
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
} // class LanguageEvent

} // namespace GameFlow
