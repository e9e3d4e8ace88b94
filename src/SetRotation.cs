using UnityEngine;
using System;
using Object = UnityEngine.Object;

namespace GameFlow
{
	#region Action class

	/// <summary>Acción que ajusta la rotación del objeto especificado.</summary>
	[Help("en", "Sets the rotation of the specified object.")]
	[Help("es", "Ajusta la rotación del objecto especificado.")]
	[AddComponentMenu("")]
	public sealed class SetRotation: TransformAction
	{
		#region Public variables
		/// <summary>Rotación a ajustar.</summary>
		[SerializeField] private Vector3 _rotation;
		#endregion
		#region External variables
		/// <summary>Variable de la cual recuperar el valor.</summary>
		[SerializeField] private Variable _rotationVar;
		#endregion

		#region Private properties
		/// <summary>Valor de la rotación a ajustar.</summary>
		public Vector3 rotation { get { return _rotationVar.GetValue(_rotation); } }
		#endregion

		#region Action implementation
		/// <summary>
		/// The target, space, relative flag, multiplier and mask come from TransformAction.
		/// </summary>
		protected override void OnExecute()
		{
			Execute(target, space, rotation, relative, multiplier, mask);
		}
		#endregion

		#region Public static methods
		/// <summary>Ejecuta la acción con valores específicos.</summary>
		/// <param name="t">Transform a modificar.</param>
		/// <param name="space">Espacio de referencia para ajustar la rotación.</param>
		/// <param name="rotation">Nueva rotación a ajustar.</param>
		/// <param name="relative"><c>true</c> si se debe añadir la rotación a la existente, <c>false</c> si se debe pisar.</param>
		/// <param name="multiplier">Multiplicador de la rotación a añadir. Si <paramref name="relative"/> es false, se ignora este valor.</param>
		/// <param name="mask">Ejes afectados por la operación.</param>
		public static void Execute(Transform t, Space space, Vector3 rotation, bool relative, float multiplier, Vector3 mask)
		{
			// A null transform is ignored without an error.
			if (t == null) return;
			
			// In absolute mode, Masked combines the current Euler angles with the new rotation
			// according to mask, so only the axes the mask selects are replaced.
			if (!relative)
			{
				// Rotation
				t.eulerAngles = t.eulerAngles.Masked(rotation, mask);
			}
			else
			{
				// In relative mode, the axes the mask excludes are zeroed so they get no rotation;
				// for example, mask (1,0,1) turns (10,20,30) into (10,0,30) before the multiplier
				// is applied.
				rotation = rotation.Masked(Vector3.zero, mask.ToInverseMask());
				t.Rotate(rotation * multiplier, space);
			}
		}
		#endregion
	}

	#endregion
}
