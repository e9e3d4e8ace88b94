/*
 * Draws a gizmo outline for a 3D Collider. It uses the selected color when either HierarchyUtils
 * selection check passes for the collider's GameObject, and the unselected color otherwise. Boxes
 * and spheres follow their transform; capsules and mesh colliders draw their world bounds box;
 * other collider types draw nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Draws the specified Collider.")]
	[Help("es", "Dibuja el Collider especificado.")]
	[AddComponentMenu("")]
	public sealed class DrawCollider : DrawGizmosAction
	{
		[SerializeField]
		private Collider _collider;

		[SerializeField]
		private Variable _colliderVar;

		[SerializeField]
		private Variable _selectedColorVar;

		[SerializeField]
		private Variable _unselectedColorVar;

		[SerializeField]
		private Color _selectedColor = Color.clear;

		[SerializeField]
		private Color _unselectedColor = Color.white;

		protected override void OnReset()
		{
			_collider = gameObject.GetComponent<Collider>();
		}

		protected override void OnExecute()
		{
			var c = _colliderVar.GetValue(_collider) as Collider;

			if (c == null)
				return;

			var selected = HierarchyUtils.SelectionContains(c.gameObject) || HierarchyUtils.SelectionContainsParentOf(c.gameObject);
			var color = selected ? _selectedColorVar.GetValue(_selectedColor) : _unselectedColorVar.GetValue(_unselectedColor);

			// A zero alpha skips drawing, so with the default clear selected color only unselected
			// colliders are drawn, in white.
			if (color.a == 0.0f)
				return;

			var b = c as BoxCollider;

			if (b != null)
			{
				var matrix = Gizmos.matrix;

				// Gizmos.matrix is shared state, so it is saved and then set to local-to-world.
				// This lets the local center and size pick up position, rotation and scale; the
				// saved matrix is restored afterwards.
				Gizmos.matrix = b.gameObject.GetComponent<Transform>().localToWorldMatrix;
				Gizmos.color = color;
				Gizmos.DrawWireCube(b.center, b.size);
				Gizmos.matrix = matrix;

				return;
			}

			var s = c as SphereCollider;

			if (s != null)
			{
				GizmosUtils.SetHandlesColor(color);

				var t = s.gameObject.GetComponent<Transform>();
				var center = t.TransformPoint(s.center);
				// The radius is scaled by the largest absolute lossyScale axis, so radius 0.5 at
				// scale (1, -3, 2) draws 1.5.
				var scale = Mathf.Max(Mathf.Max(Mathf.Abs(t.lossyScale.x), Mathf.Abs(t.lossyScale.y)), Mathf.Abs(t.lossyScale.z));
				
				Gizmos.color = color;

				var matrix = Gizmos.matrix;

				// Unit scale keeps the wire sphere round while it is placed at the world center.
				Gizmos.matrix = Matrix4x4.TRS(center, Quaternion.LookRotation(t.forward, Vector3.up), new Vector3(1, 1, 1));
				Gizmos.DrawWireSphere(Vector3.zero, s.radius * scale);
				Gizmos.matrix = matrix;
				GizmosUtils.DrawSphere(center, s.radius * scale);

				return;
			}

			var cap = c as CapsuleCollider;

			if (cap != null)
			{
				GizmosUtils.DrawBounds(cap.bounds, color);
				return;
			}

			var m = c as MeshCollider;

			if (m != null)
			{
				GizmosUtils.DrawBounds(m.bounds, color);
				return;
			}
		}
	}
}
