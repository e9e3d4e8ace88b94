using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A built-in float Variable returning the "Vertical" input axis in play mode and 0 in edit
	/// mode.
	/// </summary>
	[Help("en", "A built-in Variable that returns the current value of the virtual vertical input axis.")]
	[Help("es", "Una Variable integrada que devuelve el valor del eje virtual vertical de entrada.")]
	[AddComponentMenu("")]
	public sealed class BuiltinInputAxisY : BuiltinVariable
	{
		public override float floatValue
		{
			// Unlike BuiltinInputAxis, this returns 0 rather than a cached value outside play
			// mode.
			get { return Application.isPlaying ? Input.GetAxis("Vertical") : 0f; }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(float);
		}

		protected override string GetVariableId()
		{
			return "Input Axis Y";
		}
	}
}
