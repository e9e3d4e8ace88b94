/*
 * Extension methods combine two Rects field by field, and each returns a new Rect. zero gives an
 * all-zero Rect.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Rect arithmetic, component by component on x, y, width and height.
	/// </summary>
	public static class RectExt
	{
		public static Rect zero { get { return new Rect(0, 0, 0, 0); } }

		public static Rect Add(this Rect a, Rect b)
		{
			return new Rect(a.x + b.x, a.y + b.y, a.width + b.width, a.height + b.height);
		}

		public static Rect Substract(this Rect a, Rect b)
		{
			return new Rect(a.x - b.x, a.y - b.y, a.width - b.width, a.height - b.height);
		}

		public static Rect Multiply(this Rect a, Rect b)
		{
			// Example: (1,2,3,4) times (2,2,2,2) gives (2,4,6,8).
			return new Rect(a.x * b.x, a.y * b.y, a.width * b.width, a.height * b.height);
		}

		public static Rect Divide(this Rect a, Rect b)
		{
			// This is float division, so a zero field in b gives infinity or NaN rather than an
			// exception.
			return new Rect(a.x / b.x, a.y / b.y, a.width / b.width, a.height / b.height);
		}
	}
}
