using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gizmo drawing helpers, drawn with lines and shapes of Gizmos. Outside the editor there is no
	/// scene view to size handles by, so a handle size is 1.
	/// </summary>
	public static class GizmosUtils
	{
		private static Color _handlesColor = Color.white;

		public static void SetHandlesColor(Color color)
		{
			_handlesColor = color;
		}

		public static float GetHandleSize(Vector3 position)
		{
			return 1;
		}

		public static void DrawLine(Vector3 p1, Vector3 p2, bool dashed)
		{
			Gizmos.color = _handlesColor;
			if (!dashed)
			{
				Gizmos.DrawLine(p1, p2);
				return;
			}
			// Dashes of 0.1 units with gaps of the same length.
			int n = Mathf.Max(1, Mathf.CeilToInt(Vector3.Distance(p1, p2) / 0.1f));
			for (int i = 0; i < n; i += 2)
				Gizmos.DrawLine(Vector3.Lerp(p1, p2, (float)i / n), Vector3.Lerp(p1, p2, (float)(i + 1) / n));
		}

		public static void DrawBounds(Bounds bounds, Color color)
		{
			Gizmos.color = color;
			Gizmos.DrawWireCube(bounds.center, bounds.size);
		}

		/// <summary>
		/// The rectangle of the bounds in the XY plane, at the depth of its center.
		/// </summary>
		public static void DrawBoundsFrame(Bounds bounds, Color color)
		{
			Gizmos.color = color;
			Vector3 min = bounds.min, max = bounds.max;
			float z = bounds.center.z;
			var a = new Vector3(min.x, min.y, z);
			var b = new Vector3(max.x, min.y, z);
			var c = new Vector3(max.x, max.y, z);
			var d = new Vector3(min.x, max.y, z);
			Gizmos.DrawLine(a, b);
			Gizmos.DrawLine(b, c);
			Gizmos.DrawLine(c, d);
			Gizmos.DrawLine(d, a);
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
			Gizmos.color = _handlesColor;
			Gizmos.DrawWireSphere(center, radius);
		}

		public static void DrawCircle(Vector3 center, Vector3 normal, float radius)
		{
			Gizmos.color = _handlesColor;
			Quaternion rotation = Quaternion.LookRotation(normal);
			Vector3 last = center + rotation * new Vector3(radius, 0, 0);
			for (int i = 1; i <= 32; i++)
			{
				float a = i * Mathf.PI * 2 / 32;
				Vector3 next = center + rotation * new Vector3(Mathf.Cos(a) * radius, Mathf.Sin(a) * radius, 0);
				Gizmos.DrawLine(last, next);
				last = next;
			}
		}

		public static void DrawArrowCap(int controlId, Vector3 position, Quaternion rotation, float size)
		{
			Gizmos.color = _handlesColor;
			Vector3 tip = position + rotation * new Vector3(0, 0, size);
			Gizmos.DrawLine(position, tip);
			Gizmos.DrawLine(tip, position + rotation * new Vector3(size * 0.1f, 0, size * 0.8f));
			Gizmos.DrawLine(tip, position + rotation * new Vector3(size * -0.1f, 0, size * 0.8f));
		}

		public static void DrawConeCap(int controlId, Vector3 position, Quaternion rotation, float size)
		{
			Gizmos.color = _handlesColor;
			Vector3 tip = position + rotation * new Vector3(0, 0, size);
			for (int i = 0; i < 4; i++)
			{
				float a = i * Mathf.PI / 2;
				Gizmos.DrawLine(position + rotation * new Vector3(Mathf.Cos(a) * size * 0.5f, Mathf.Sin(a) * size * 0.5f, 0), tip);
			}
		}

		/// <summary>
		/// An invisible sphere that lets the point be picked in the scene view.
		/// </summary>
		public static void DrawSelectableAreaForPointAt(Vector3 position, float radius)
		{
			Color color = Gizmos.color;
			Gizmos.color = Color.clear;
			Gizmos.DrawSphere(position, radius);
			Gizmos.color = color;
		}

		public static void Draw3DCrossHairs(Vector3 position, float radius)
		{
			Gizmos.DrawLine(position + new Vector3(-radius, 0, 0), position + new Vector3(radius, 0, 0));
			Gizmos.DrawLine(position + new Vector3(0, -radius, 0), position + new Vector3(0, radius, 0));
			Gizmos.DrawLine(position + new Vector3(0, 0, -radius), position + new Vector3(0, 0, radius));
		}
	}
}
