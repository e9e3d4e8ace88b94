/*
 * Adds a two-axis mask to TransformAction, read through _mask2dVar with _mask2d as the fallback.
 */
using UnityEngine;

namespace GameFlow
{
	public abstract class TransformAction2D : TransformAction
	{
		[SerializeField] Variable _mask2dVar;

		/// <summary>
		/// Vector2.one selects both axes by default.
		/// </summary>
		[SerializeField] Vector2 _mask2d = Vector2.one;

		public Vector2 mask2d
		{
			get { return _mask2dVar.GetValue (_mask2d); }
		}
	}
}
