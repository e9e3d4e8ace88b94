using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// One hit of a 2D raycast as an object, so that a Variable or a List can hold it.
	/// </summary>
	public sealed class RaycastHit2D : ScriptableObject
	{
		private UnityEngine.RaycastHit2D _hit;

		public static RaycastHit2D CreateInstance(UnityEngine.RaycastHit2D hit)
		{
			var instance = ScriptableObject.CreateInstance<RaycastHit2D>();
			instance._hit = hit;
			return instance;
		}

		public Vector2 centroid { get { return _hit.centroid; } }
		public Collider2D collider { get { return _hit.collider; } }
		public float distance { get { return _hit.distance; } }
		public GameObject gameObject { get { return _hit.collider != null ? _hit.collider.gameObject : null; } }
		public Vector2 point { get { return _hit.point; } }
		public Vector2 normal { get { return _hit.normal; } }
		public Rigidbody2D rigidbody { get { return _hit.rigidbody; } }
		public Transform transform { get { return _hit.transform; } }
	}
}
