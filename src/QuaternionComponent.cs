/*
 * Names one of a Quaternion's four components: X, Y, Z or W.
 */
namespace GameFlow
{
	public enum QuaternionComponent
	{
		X,
		Y,
		Z,
		W
	}
}
