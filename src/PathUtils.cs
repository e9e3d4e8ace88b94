using UnityEngine;

namespace GameFlow
{
	public static class PathUtils
	{
		/// <summary>
		/// Point at t (0 to 1) of the Catmull-Rom spline section that runs from p2 to p3, with p1
		/// and p4 as the outer control points.
		/// </summary>
		public static Vector3 GetCatmullRomSplinePoint(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, float t)
		{
			float t2 = t * t;
			float t3 = t2 * t;
			return (p2 * 2
				+ (p3 - p1) * t
				+ (p1 * 2 - p2 * 5 + p3 * 4 - p4) * t2
				+ (p2 * 3 - p1 - p3 * 3 + p4) * t3) * 0.5f;
		}
	}
}
