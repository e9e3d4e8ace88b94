/*
 * Enum with three members, X, Y and Z, naming the axes of a Vector3.
 */
namespace GameFlow
{
	public enum Vector3Component
	{
		X,
		Y,
		Z
	}
}
