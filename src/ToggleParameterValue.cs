/*
 * Flips a boolean or toggle Parameter by passing it to ToggleVariableValue.Execute, which follows
 * indirection and skips read-only values.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Toggles the boolean-value of the specified Parameter.")]
	[Help("es","Cambia el valor booleano del Parameter especificado por su contrario.")]
	public sealed class ToggleParameterValue: ParameterAction
	{
		public ToggleParameterValue()
		{
		}

		protected override void OnExecute()
		{
			ToggleVariableValue.Execute(parameter);
		}
	}
}
