using System.Collections.Generic;
using UnityEngine;

namespace GameFlow {
/// <summary>
/// Base event class
/// </summary>
public abstract class GFEvent {
#pragma warning disable 1591
	protected GFEvent() {}
#pragma warning restore 1591

	/// <summary>
	/// Dispatches this event to the specified listener.
	/// </summary>
	/// <param name="listener">Listener to which the event will be dispatched.</param>
	public virtual void DispatchTo(IEventListener listener) {
		// Listeners that are not listening are skipped silently.
		if (listener != null && listener.IsListening()) {
			listener.EventReceived (this);
		}
	}

	/// <summary>
	/// Dispatches the event to all registered listeners.
	/// </summary>
	public virtual void DispatchToAll() {
	}

	/// <summary>
	/// Dispatches this event to the specified listeners.
	/// </summary>
	/// <param name="listeners">Listeners.</param>
	public void DispatchTo(List<IEventListener> listeners) {
		EventDispatcher.DispatchEvent (this, listeners);
	}
}
}
