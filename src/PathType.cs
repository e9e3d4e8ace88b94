/*
 * Kind of path: straight Linear pieces or a curved Spline.
 */
namespace GameFlow
{
	public enum PathType
	{
		Linear,
		Spline
	}
}
