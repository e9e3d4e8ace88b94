using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Vector helpers. A mask selects axes: a non-zero component takes the new value, a zero
	/// component keeps the current one.
	/// </summary>
	public static class VectorExt
	{
		public static Vector3 Masked(this Vector3 v, Vector3 value, Vector3 mask)
		{
			return new Vector3(
				mask.x != 0 ? value.x : v.x,
				mask.y != 0 ? value.y : v.y,
				mask.z != 0 ? value.z : v.z);
		}

		/// <summary>
		/// Masks x and y only; z is kept.
		/// </summary>
		public static Vector3 Masked(this Vector3 v, Vector2 value, Vector2 mask)
		{
			return new Vector3(
				mask.x != 0 ? value.x : v.x,
				mask.y != 0 ? value.y : v.y,
				v.z);
		}

		/// <summary>
		/// The mask of the axes that this mask leaves out.
		/// </summary>
		public static Vector3 ToInverseMask(this Vector3 mask)
		{
			return new Vector3(mask.x != 0 ? 0 : 1, mask.y != 0 ? 0 : 1, mask.z != 0 ? 0 : 1);
		}

		/// <summary>
		/// Each component kept between min and max. As angles, a component is first read in the
		/// range -180 to 180 (350 is -10), so limits like -45 to 45 work on Euler angles.
		/// </summary>
		public static Vector3 Clamped(this Vector3 v, Vector3 min, Vector3 max, bool angles = false)
		{
			if (angles)
				v = new Vector3(SignedAngle(v.x), SignedAngle(v.y), SignedAngle(v.z));
			return new Vector3(Mathf.Clamp(v.x, min.x, max.x), Mathf.Clamp(v.y, min.y, max.y), Mathf.Clamp(v.z, min.z, max.z));
		}

		private static float SignedAngle(float angle)
		{
			angle %= 360;
			return angle > 180 ? angle - 360 : angle < -180 ? angle + 360 : angle;
		}

		public static Vector2 Multiply(this Vector2 a, Vector2 b)
		{
			return new Vector2(a.x * b.x, a.y * b.y);
		}

		public static Vector3 Multiply(this Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector4 Multiply(this Vector4 a, Vector4 b)
		{
			return new Vector4(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
		}

		public static Vector2 Divide(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x / b.x, a.y / b.y);
		}

		public static Vector4 Divide(Vector4 a, Vector4 b)
		{
			return new Vector4(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
		}
	}
}
