/*
 * Selects a Rect member: four float fields, then four Vector2 properties.
 */
namespace GameFlow
{
	public enum RectProperty
	{
		X,
		Y,
		Width,
		Height,
		Position,
		Size,
		MinPosition,
		MaxPosition
	}
}
