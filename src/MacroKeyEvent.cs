/*
 * Delivers a macro key to Macro objects, not to registered listeners. GetEvent reuses one static
 * instance, and DispatchToAll scans every loaded Macro and hands the event to each one that
 * reports it is listening.
 */
using System.Collections.Generic;

using UnityEngine;

namespace GameFlow {

public sealed class MacroKeyEvent : GFEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();

    /// <summary>
    /// A single shared instance: each GetEvent call overwrites its key, so a caller still holding
    /// an earlier result sees the new key.
    /// </summary>
    private static MacroKeyEvent _event = new MacroKeyEvent();

    /// <summary>Gets the macro key of the event.</summary>
    public MacroKey key {get; private set;}

    private MacroKeyEvent() {
        // Do nothing.
    }

    public static MacroKeyEvent GetEvent(MacroKey key) {
        _event.key = key;
        return _event;
    }

    public override void DispatchToAll() {
        // Events raised while a program is executing are dropped, not queued.
        if (ProgramExecutor.executing) {return;}

        var macrosInScene = Resources.FindObjectsOfTypeAll<Macro>();

        for (int i = 0; i < macrosInScene.Length; ++i) {
            if (macrosInScene[i] != null && macrosInScene[i].IsListening()) {
                macrosInScene[i].EventReceived(this);
            }
        }
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }
} // class MacroKeyEvent

} // namespace GameFlow
