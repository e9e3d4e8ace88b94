/*
 * An object with one DrawGizmos call that takes a selected flag.
 */
namespace GameFlow
{
	public interface IDrawable
	{
		void DrawGizmos(bool selected);
	}
}
