/*
 * Negates the value of a Boolean or Toggle Variable. The static Execute, also used by
 * ToggleParameterValue, first follows an indirect Variable to its target. It returns without
 * change for null, read-only or other data types.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Toggles the boolean-value of the specified Variable.")]
	[Help("es","Cambia el valor booleano de una Variable especificada por su contrario.")]
	public sealed class ToggleVariableValue: VariableAction
	{
		public ToggleVariableValue()
		{
		}

		protected override void OnExecute()
		{
			Execute(variable);
		}

		public static void Execute(Variable variable)
		{
			if (variable == null) {
				return;
			}

			// Indirection is resolved before the read-only check, so that check applies to the
			// Variable that is actually written.
			Variable varIndirection = variable.isIndirect ? variable.indirection : variable;
			if (varIndirection == null) {
				return;
			}
			
			if (varIndirection.isReadOnly) {
				return;
			}

			switch (varIndirection.dataType) {
			case DataType.Boolean:
				varIndirection.boolValue = !varIndirection.boolValue;
				break;
			case DataType.Toggle:
				varIndirection.toggleValue = !varIndirection.toggleValue;
				break;
			}
		}
	}
}
