/*
 * Takes GFEvent objects in EventReceived and answers IsListening with a bool.
 */
namespace GameFlow
{
	public interface IEventListener
	{
		bool IsListening();
		void EventReceived(GFEvent e);
	}
}
