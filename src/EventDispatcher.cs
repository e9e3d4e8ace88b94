/*
 * Sends an event to each listener that reports it is listening, removing null entries from the
 * list as it goes.
 */
using System.Collections.Generic;

namespace GameFlow
{
	public static class EventDispatcher
	{
		public static void DispatchEvent(GFEvent e, List<IEventListener> listeners)
		{
			for (int i = 0, n = listeners != null ? listeners.Count : 0; i < n; i++)
			{
				var listener = listeners[i];
				if (listener == null)
				{
					// Stepping i and n back keeps the loop on the item that slid into the freed
					// slot. For [A, null, B], removal at i=1 leaves [A, B], and the next pass
					// reads B.
					listeners.RemoveAt(i);
					i--;
					n--;
				}
				else if (listener.IsListening())
					listener.EventReceived(e);
			}
		}
	}
}
