/*
 * Mirrors a Transform along one axis by negating that component of its local scale.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>Flips the specified Transform.</summary>
	[Help("en", "Flips the specified Transform.")]
	[Help("es", "Cambia la orientación del Transform especificado.")]
	[AddComponentMenu("")]
	public sealed class Flip : TransformAction
	{
		#region Public Properties

		public Axis axis
		{
			// The value read from _axisVar is cast to Axis.
			get { return (Axis)_axisVar.GetValue(_axis); }
		}
		
		#endregion

		#region Private Fields

		[SerializeField]
		private Axis _axis;
		[SerializeField]
		private Variable _axisVar;
		
		#endregion
		#region Protected Methods

		protected override void OnExecute()
		{
			Execute(this.target, this.axis);
		}

		/// <summary>
		/// Example: localScale (1, 2, 1) flipped on Y becomes (1, -2, 1), and flipping again
		/// restores it. An axis value outside X, Y and Z writes the scale back unchanged.
		/// </summary>
		public static void Execute(Transform t, Axis axis)
		{
			if (t == null)
			{	return;
			}

			Vector3 scale = t.localScale;

			switch (axis)
			{
				case Axis.X: scale.x *= -1.0f; break;
				case Axis.Y: scale.y *= -1.0f; break;
				case Axis.Z: scale.z *= -1.0f; break;
			}

			t.localScale = scale;
		}
		
		#endregion
	}
}
