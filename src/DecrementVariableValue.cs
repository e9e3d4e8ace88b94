/*
 * Subtracts the action's amount from a numeric Variable in place; the overrides below supply 1 as
 * the default int and float amount. Execute is static so DecrementParameterValue can reuse it.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Decrements the numeric value of the specified Variable.")]
	[Help("es", "Decrementa el valor numérico de la Variable especificada.")]
	[AddComponentMenu("")]
	public sealed class DecrementVariableValue : NumericVariableAction
	{
		protected override int GetDefaultIntValue()
		{
			return 1;
		}

		protected override float GetDefaultFloatValue()
		{
			return 1;
		}

		protected override void OnExecute()
		{
			Execute(variable, this);
		}

		public static void Execute(Variable variable, ValueAction valueAction)
		{
			if (variable == null)
				return;

			if (valueAction == null)
				return;

			// An indirect variable is resolved first and its target is changed; a null or
			// read-only target is left alone.
			var v = variable.isIndirect ? variable.indirection : variable;

			if (v == null)
				return;

			if (v.isReadOnly)
				return;

			// Data types not listed here are ignored. Example: an Integer of 5 with amount 1
			// becomes 4.
			switch (v.dataType)
			{
				case DataType.Integer:
					v.intValue -= valueAction.intValue;
					break;

				case DataType.Float:
					v.floatValue -= valueAction.floatValue;
					break;

				case DataType.Vector2:
					v.vector2Value -= valueAction.vector2Value;
					break;

				case DataType.Vector3:
					v.vector3Value -= valueAction.vector3Value;
					break;

				case DataType.Rect:
					// Rect and Bounds have no minus operator, so helper methods do the
					// subtraction.
					v.rectValue = RectExt.Substract(v.rectValue, valueAction.rectValue);
					break;

				case DataType.Bounds:
					v.boundsValue = BoundsExt.Substract(v.boundsValue, valueAction.boundsValue);
					break;

				case DataType.Vector4:
					v.vector4Value -= valueAction.vector4Value;
					break;
			}
		}
	}
}
