/*
 * Direction of a motion: Forward, or Backward.
 */
namespace GameFlow
{
	public enum MotionDirection
	{
		Forward,
		Backward
	}
}
