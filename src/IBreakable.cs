/*
 * Exposes one parameterless Break method, also declared by IActionContainer.
 */
namespace GameFlow
{
	public interface IBreakable
	{
		void Break();
	}
}
