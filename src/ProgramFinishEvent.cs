using System.Collections.Generic;
using UnityEngine;

namespace GameFlow {
/// <summary>
/// This event occurs when a program finishes.
/// </summary>
public sealed class ProgramFinishEvent : ProgramEvent {
	/// <summary>
	/// Static registry shared by all finish events, filled through AddListener.
	/// </summary>
	private static List<IEventListener> _listeners=new List<IEventListener>();

#pragma warning disable 1591
	public ProgramFinishEvent(Program program) {
		this.program = program;
	}
#pragma warning restore 1591

	/// <summary>
	/// Dispatches the event to all registered listeners.
	/// </summary>
	public override void DispatchToAll () {
		EventDispatcher.DispatchEvent (this, _listeners);
	}

	/// <summary>
	/// Registers a default listener.
	/// </summary>
	/// <param name="listener">Listener.</param>
	public static void AddListener (IEventListener listener) {
		// Registration ignores duplicates; the registry holds strong references until
		// RemoveListener.
		_listeners.AddOnlyOnce (listener);
	}

	/// <summary>
	/// Unregisters a default listener.
	/// </summary>
	/// <param name="listener">Listener.</param>
	public static void RemoveListener (IEventListener listener) {
		_listeners.Remove (listener);
	}
}
}
