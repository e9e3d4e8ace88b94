/*
 * Draws a gizmo for a Collider2D in the selected or unselected color, chosen the same way as in
 * DrawCollider. Boxes are drawn as a flat wire box in the collider's local space, and circles as a
 * circle facing Vector3.forward. Other 2D collider types draw nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Draws the specified Collider2D.")]
	[Help("es", "Dibuja el Collider2D especificado.")]
	[AddComponentMenu("")]
	public sealed class DrawCollider2D : DrawGizmosAction
	{
		[SerializeField]
		private Collider2D _collider;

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
			_collider = gameObject.GetComponent<Collider2D>();
		}

		protected override void OnExecute()
		{
			var c = _colliderVar.GetValue(_collider) as Collider2D;

			if (c == null)
				return;

			var selected = HierarchyUtils.SelectionContains(c.gameObject) || HierarchyUtils.SelectionContainsParentOf(c.gameObject);
			var color = selected ? _selectedColorVar.GetValue(_selectedColor) : _unselectedColorVar.GetValue(_unselectedColor);

			// Zero alpha skips drawing, so the default clear selected color hides selected
			// colliders.
			if (color.a == 0.0f)
				return;

			var b = c as BoxCollider2D;

			if (b != null)
			{
				var matrix = Gizmos.matrix;

				Gizmos.matrix = b.gameObject.GetComponent<Transform>().localToWorldMatrix;
				Gizmos.color = color;

				Vector3 size = b.size;
				// A depth of 0.001 turns the 2D size into a nearly flat box, drawn around offset
				// as its local center.
				size.z = 0.001f;

				Gizmos.DrawWireCube(b.offset, size);
				Gizmos.matrix = matrix;

				return;
			}

			var c2 = c as CircleCollider2D;

			if (c2 != null)
			{
				GizmosUtils.SetHandlesColor(color);

				var t = c2.gameObject.GetComponent<Transform>();
				var center = t.TransformPoint(c2.offset);
				// The radius grows by the largest absolute lossyScale axis, so radius 1 at scale
				// (2, 0.5, 1) draws 2.
				var scale = Mathf.Max(Mathf.Max(Mathf.Abs(t.lossyScale.x), Mathf.Abs(t.lossyScale.y)), Mathf.Abs(t.lossyScale.z));

				GizmosUtils.DrawCircle(center, Vector3.forward, c2.radius * scale);
				return;
			}
		}
	}
}
