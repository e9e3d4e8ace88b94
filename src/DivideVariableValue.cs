/*
 * Divides a numeric Variable in place by the action's amount, defaulting to 2. Execute is static
 * and is also used by DivideParameterValue.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Divides the numeric value of the specified Variable.")]
	[Help("es", "Divide el valor numérico de la Variable especificada.")]
	[AddComponentMenu("")]
	public sealed class DivideVariableValue : NumericVariableAction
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
			Execute(variable, this);
		}

		public static void Execute(Variable variable, ValueAction valueAction)
		{
			if (variable == null)
				return;

			if (valueAction == null)
				return;

			// An indirect variable is resolved first; a null or read-only target is left
			// unchanged.
			var v = variable.isIndirect ? variable.indirection : variable;

			if (v == null)
				return;

			if (v.isReadOnly)
				return;

			switch (v.dataType)
			{
				case DataType.Integer:
					// Integer division truncates, so 7 / 2 gives 3, and a divisor of 0 throws
					// DivideByZeroException. Float division by 0 gives infinity or NaN instead.
					v.intValue /= valueAction.intValue;
					break;

				case DataType.Float:
					v.floatValue /= valueAction.floatValue;
					break;

				case DataType.Vector2:
					// Vector, Rect and Bounds values go through helper methods; data types not
					// listed are ignored.
					v.vector2Value = VectorExt.Divide(v.vector2Value, valueAction.vector2Value);
					break;

				case DataType.Vector3:
					v.vector3Value = VectorExt.Divide(v.vector3Value, (Vector4)valueAction.vector3Value);
					break;

				case DataType.Rect:
					v.rectValue = RectExt.Divide(v.rectValue, valueAction.rectValue);
					break;

				case DataType.Bounds:
					v.boundsValue = BoundsExt.Divide(v.boundsValue, valueAction.boundsValue);
					break;

				case DataType.Vector4:
					v.vector4Value = VectorExt.Divide(v.vector4Value, valueAction.vector4Value);
					break;
			}
		}
	}
}
