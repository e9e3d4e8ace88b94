/*
 * Draws uniform random values with UnityEngine.Random. For a collider, it picks a point in the
 * collider's local shape around its center or offset. It then maps that point to world space with
 * the collider's transform, so the transform's position, rotation and scale apply.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Random vectors and random points inside colliders (in world space).
	/// </summary>
	public static class RandomUtils
	{
		public static Vector2 GetRandomVector2(Vector2 min, Vector2 max)
		{
			return new Vector2(UnityEngine.Random.Range(min.x, max.x), UnityEngine.Random.Range(min.y, max.y));
		}

		public static Vector3 GetRandomVector3(Vector3 min, Vector3 max)
		{
			return new Vector3(UnityEngine.Random.Range(min.x, max.x), UnityEngine.Random.Range(min.y, max.y),
			                   UnityEngine.Random.Range(min.z, max.z));
		}

		public static Vector3 GetRandomPointInCollider(BoxCollider collider)
		{
			// Example: size (2,4,6) gives a local point from (-1,-2,-3) to (1,2,3) around the
			// center.
			Vector3 half = collider.size * 0.5f;
			return collider.transform.TransformPoint(collider.center + GetRandomVector3(half * -1, half));
		}

		public static Vector3 GetRandomPointInCollider(SphereCollider collider)
		{
			return collider.transform.TransformPoint(collider.center + UnityEngine.Random.insideUnitSphere * collider.radius);
		}

		public static Vector2 GetRandomPointInCollider2D(BoxCollider2D collider)
		{
			Vector2 half = collider.size * 0.5f;
			// TransformPoint returns a Vector3, and the implicit conversion to Vector2 drops z.
			return collider.transform.TransformPoint(collider.offset + GetRandomVector2(half * -1, half));
		}

		public static Vector2 GetRandomPointInCollider2D(CircleCollider2D collider)
		{
			return collider.transform.TransformPoint(collider.offset + UnityEngine.Random.insideUnitCircle * collider.radius);
		}
	}
}
