using UnityEngine;
using System;
using Object = UnityEngine.Object;

namespace GameFlow
{
	#region Action class

	/// <summary>Acción que ajusta la 2D rotación del objeto especificado.</summary>
	[Help("en", "Sets the 2D rotation of the specified object.")]
	[Help("es", "Ajusta la 2D rotación del objecto especificado.")]
	[AddComponentMenu("")]
	public sealed class SetRotation2D: TransformAction2D
	{
		#region Public variables
		/// <summary>Ángulo de rotación a ajustar en el plano Z.</summary>
		[SerializeField] private float _angle;
		#endregion
		#region External variables
		/// <summary>Variable de la cual recuperar el valor.</summary>
		[SerializeField] private Variable _angleVar;
		#endregion

		#region Private properties
		/// <summary>Valor de la rotación a ajustar.</summary>
		public float angle { get { return _angleVar.GetValue(_angle); } }
		#endregion

		#region Action implementation
		/// <summary>
		/// The target, relative flag and multiplier come from TransformAction2D.
		/// </summary>
		protected override void OnExecute()
		{
			Execute(target, angle, relative, multiplier);
		}
		#endregion

		#region Public static methods
		/// <summary>Ejecuta la acción con valores específicos.</summary>
		/// <param name="t">Transform a modificar.</param>
		/// <param name="angle">Nueva rotación a ajustar en el plano Z.</param>
		/// <param name="relative"><c>true</c> si se debe añadir el ángulo a la existente, <c>false</c> si se debe pisar.</param>
		/// <param name="multiplier">Multiplicador del ángulo a añadir. Si <paramref name="relative"/> es false, se ignora este valor.</param>
		public static void Execute(Transform t, float angle, bool relative, float multiplier)
		{
			if (t == null) return;
			
			// This first read is overwritten in both branches.
			Vector3 v = t.eulerAngles;
			if (!relative)
			{
				// Rotation
				v = t.eulerAngles;
				// Only Z is replaced, so the X and Y tilt is kept.
				v.z = angle;
				t.eulerAngles = v;
			}
			else
			{
				v = new Vector3(0.0f, 0.0f, angle);
				// Relative turns always happen around world Z, whatever space the base class
				// offers; for example, an angle of 15 with multiplier 2 adds 30 degrees.
				t.Rotate(v * multiplier, Space.World);
			}
		}
		#endregion
	}

	#endregion
}
