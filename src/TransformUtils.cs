using UnityEngine;

namespace GameFlow
{
	public static class TransformUtils
	{
		/// <summary>
		/// The given direction of the Transform, in world space.
		/// </summary>
		public static Vector3 GetDirection(this Transform t, Direction direction)
		{
			switch (direction)
			{
				case Direction.Backward: return t.forward * -1;
				case Direction.Up: return t.up;
				case Direction.Down: return t.up * -1;
				case Direction.Right: return t.right;
				case Direction.Left: return t.right * -1;
				default: return t.forward;
			}
		}

		/// <summary>
		/// The direction of the axis: the Transform's own axis, or the world axis with no Transform.
		/// </summary>
		public static Vector3 GetAxisDirection(Axis axis, Transform t = null)
		{
			switch (axis)
			{
				case Axis.X: return t != null ? t.right : Vector3.right;
				case Axis.Z: return t != null ? t.forward : Vector3.forward;
				default: return t != null ? t.up : Vector3.up;
			}
		}

		/// <summary>
		/// World bounds of the renderers and colliders in the hierarchy of the Transform; an empty
		/// box at its position when there are none.
		/// </summary>
		public static Bounds CalculateBounds(Transform t)
		{
			var bounds = new Bounds(t.position, Vector3.zero);
			bool first = true;
			foreach (var r in t.GetComponentsInChildren<Renderer>())
				first = Encapsulate(ref bounds, r.bounds, first);
			foreach (var c in t.GetComponentsInChildren<Collider>())
				first = Encapsulate(ref bounds, c.bounds, first);
			return bounds;
		}

		private static bool Encapsulate(ref Bounds bounds, Bounds b, bool first)
		{
			if (first)
			{
				bounds = b;
			}
			else
			{
				bounds.Encapsulate(b.min);
				bounds.Encapsulate(b.max);
			}
			return false;
		}
	}
}
