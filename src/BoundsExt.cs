/*
 * Extension arithmetic on Bounds that builds a new Bounds from the component-wise sum, difference,
 * product or quotient of the two centers and of the two sizes; zero has both at the origin.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Bounds arithmetic, component by component on center and size.
	/// </summary>
	public static class BoundsExt
	{
		public static Bounds zero { get { return new Bounds(Vector3.zero, Vector3.zero); } }

		public static Bounds Add(this Bounds a, Bounds b)
		{
			// The result's extents come from the summed size, so sizes (2,2,2) and (4,0,0) give
			// (6,2,2) and extents (3,1,1).
			return new Bounds(a.center + b.center, a.size + b.size);
		}

		public static Bounds Substract(this Bounds a, Bounds b)
		{
			return new Bounds(a.center - b.center, a.size - b.size);
		}

		public static Bounds Multiply(this Bounds a, Bounds b)
		{
			return new Bounds(a.center.Multiply(b.center), a.size.Multiply(b.size));
		}

		public static Bounds Divide(this Bounds a, Bounds b)
		{
			return new Bounds(VectorExt.Divide(a.center, (Vector4)b.center), VectorExt.Divide(a.size, (Vector4)b.size));
		}
	}
}
