/*
 * Decrements a Parameter by handing it to DecrementVariableValue.Execute, so indirection,
 * read-only checks and per-type subtraction all follow the Variable rules.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Decrements the numeric value of the specified Parameter.")]
	[Help("es", "Decrementa el valor numérico del Parameter especificado.")]
	[AddComponentMenu("")]
	public sealed class DecrementParameterValue : NumericParameterAction
	{
		protected override void OnExecute()
		{
			Execute(parameter, this);
		}

		public static void Execute(Parameter parameter, ValueAction valueAction)
		{
			DecrementVariableValue.Execute(parameter, valueAction);
		}
	}
}
