/*
 * Wraps a copy of a 3D raycast hit in a ScriptableObject made by CreateInstance. Every property
 * reads that stored copy, so later raycasts do not change it.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// One hit of a 3D raycast as an object, so that a Variable or a List can hold it.
	/// </summary>
	public sealed class RaycastHit : ScriptableObject
	{
		/// <summary>
		/// This class shadows the name UnityEngine.RaycastHit, so the struct is named in full here.
		/// </summary>
		private UnityEngine.RaycastHit _hit;

		public static RaycastHit CreateInstance(UnityEngine.RaycastHit hit)
		{
			var instance = ScriptableObject.CreateInstance<RaycastHit>();
			instance._hit = hit;
			return instance;
		}

		public Vector3 barycenter { get { return _hit.barycentricCoordinate; } }
		public Collider collider { get { return _hit.collider; } }
		public float distance { get { return _hit.distance; } }
		/// <summary>
		/// Null when the hit has no collider, instead of reading through a missing one.
		/// </summary>
		public GameObject gameObject { get { return _hit.collider != null ? _hit.collider.gameObject : null; } }
		public Vector3 impactPoint { get { return _hit.point; } }
		public Vector2 lightmapCoord { get { return _hit.lightmapCoord; } }
		public Vector3 normal { get { return _hit.normal; } }
		public Rigidbody rigidbody { get { return _hit.rigidbody; } }
		public Vector2 textureCoord { get { return _hit.textureCoord; } }
		public Vector2 textureCoord2 { get { return _hit.textureCoord2; } }
		public Transform transform { get { return _hit.transform; } }
		public int triangleIndex { get { return _hit.triangleIndex; } }
	}
}
