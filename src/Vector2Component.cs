/*
 * Enum with two members, X and Y, naming the axes of a Vector2.
 */
namespace GameFlow
{
	public enum Vector2Component
	{
		X,
		Y
	}
}
