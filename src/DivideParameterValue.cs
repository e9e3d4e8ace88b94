/*
 * Divides a Parameter by forwarding it to DivideVariableValue.Execute. The overrides set 2 as the
 * default int and float divisor, so a float of 10 becomes 5.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Divides the numeric value of the specified Parameter.")]
	[Help("es", "Divide el valor numérico del Parameter especificado.")]
	[AddComponentMenu("")]
	public sealed class DivideParameterValue : NumericParameterAction
	{
		protected override int GetDefaultIntValue()
		{
			return 2;
		}

		protected override float GetDefaultFloatValue()
		{
			return 2;
		}

		protected override void OnExecute()
		{
			Execute(parameter, this);
		}

		public static void Execute(Parameter parameter, ValueAction valueAction)
		{
			DivideVariableValue.Execute(parameter, valueAction);
		}
	}
}
