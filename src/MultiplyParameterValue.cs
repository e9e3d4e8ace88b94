/*
 * Multiplies a numeric Parameter by the action's value, passing the Parameter to
 * MultiplyVariableValue.Execute so that both actions share one multiplication.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Multiplies the numeric value of the specified Parameter.")]
	[Help("es", "Multiplica el valor numérico del Parameter especificado.")]
	[AddComponentMenu("")]
	public sealed class MultiplyParameterValue : NumericParameterAction
	{
		protected override void OnExecute()
		{
			Execute(parameter, this);
		}

		public static void Execute(Parameter parameter, ValueAction valueAction)
		{
			MultiplyVariableValue.Execute(parameter, valueAction);
		}
	}
}
