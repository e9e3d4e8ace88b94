/*
 * Computes the length of a 2D or 3D vector, chosen by _inputType, and writes it to the output as a
 * float.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets a vector's magnitude.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets the magnitude of the specified vector.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Devuelve la magnitud del vector especificado.")]
	[AddComponentMenu("")]
	public sealed class GetMagnitude : Function
	{
		public enum InputType
		{
			Vector2,
			Vector3
		}

		[SerializeField] private Vector2 _vector2;
		[SerializeField] private Variable _vector2Var;
		[SerializeField] private Vector3 _vector3;
		[SerializeField] private Variable _vector3Var;
		/// <summary>
		/// Stored as an int and cast in OnExecute; a value other than 0 or 1 matches no case and
		/// writes nothing.
		/// </summary>
		[SerializeField] private int _inputType = (int)InputType.Vector3;
	
		protected override void OnExecute()
		{
			switch((InputType)_inputType)
			{
				case InputType.Vector2:
				{
					Vector2 v = _vector2Var.GetValue(_vector2);
					_output.SetValue(v.magnitude);
					break;
				}

				case InputType.Vector3:
				{
					// Length is the square root of the summed squares, so (3, 4, 0) gives 5.
					Vector3 v = _vector3Var.GetValue(_vector3);
					_output.SetValue(v.magnitude);
					break;
				}
			}
		}
	}
}
