/*
 * Enum with four members, X, Y, Z and W, naming the axes of a Vector4.
 */
namespace GameFlow
{
	public enum Vector4Component
	{
		X,
		Y,
		Z,
		W
	}
}
