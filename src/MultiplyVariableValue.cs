/*
 * Multiplies the numeric value held by a Variable, in place, by the operand that the action
 * carries. OnExecute passes the action's own variable and itself to the static Execute, so other
 * code can apply the same operation with any ValueAction. Execute first follows one level of
 * indirection and refuses read-only targets. It then picks the multiplication from the target's
 * data type. For vector targets it also looks at the operand's data type.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Multiplies the numeric value of the specified Variable.")]
    [Help("es", "Multiplica el valor numérico de la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class MultiplyVariableValue : NumericVariableAction
    {
        /// <summary>
        /// The default operand is 1, so a freshly added action leaves the value unchanged until an
        /// operand is set.
        /// </summary>
        protected override int GetDefaultIntValue() { return 1; }
        protected override float GetDefaultFloatValue() { return 1.0f; }

        protected override void OnExecute()
        {
            Execute(variable, this);
        }

        public static void Execute(Variable variable, ValueAction valueAction)
        {
            if (variable == null) return;
            if (valueAction == null) return;

            // An indirect variable is resolved to the variable it points at, and that one is
            // written; if the indirection is unset nothing happens.
            Variable rootVar = variable.isIndirect ? variable.indirection : variable;
            if (rootVar == null) return;
            if (rootVar.isReadOnly) return;

            // Data types not listed here, such as strings or booleans, fall through the switch and
            // the value is left unchanged.
            switch (rootVar.dataType)
            {
                case DataType.Integer: rootVar.intValue *= valueAction.intValue; break;
                case DataType.Float: rootVar.floatValue *= valueAction.floatValue; break;
                case DataType.Vector2:
                    {
                        // A vector target accepts either a scalar or a vector operand; the
                        // operand's type is asked of GetDataType, with the target's type given as
                        // the argument.
                        switch (valueAction.GetDataType(DataType.Vector2))
                        {
                            case DataType.Integer:
                            // Scalar case: every component is scaled by floatValue, so (2, 3) with
                            // an operand of 2 becomes (4, 6). An Integer operand is also read
                            // through floatValue here.
                            case DataType.Float: rootVar.vector2Value = rootVar.vector2Value * valueAction.floatValue; break;
                            case DataType.Vector2:
                            // Vector case: the Multiply helper is applied with the operand's
                            // vector2Value, for both Vector2 and Vector3 operands.
                            case DataType.Vector3: rootVar.vector2Value = rootVar.vector2Value.Multiply(valueAction.vector2Value); break;
                        }
                        break;
                    }
                case DataType.Vector3:
                    {
                        switch (valueAction.GetDataType(DataType.Vector3))
                        {
                            case DataType.Integer:
                            case DataType.Float: rootVar.vector3Value = rootVar.vector3Value * valueAction.floatValue; break;
                            case DataType.Vector2:
                            case DataType.Vector3: rootVar.vector3Value = rootVar.vector3Value.Multiply(valueAction.vector3Value); break;
                        }
                        break;
                    }
                // Rect and Bounds have no scalar branch; they are always combined with an operand
                // of their own type.
                case DataType.Rect: rootVar.rectValue = rootVar.rectValue.Multiply(valueAction.rectValue); break;
                case DataType.Bounds: rootVar.boundsValue = rootVar.boundsValue.Multiply(valueAction.boundsValue); break;
                case DataType.Vector4:
                    {
                        switch (valueAction.GetDataType(DataType.Vector4))
                        {
                            case DataType.Integer:
                            case DataType.Float: rootVar.vector4Value = rootVar.vector4Value * valueAction.floatValue; break;
                            case DataType.Vector2:
                            case DataType.Vector3:
                            case DataType.Vector4: rootVar.vector4Value = rootVar.vector4Value.Multiply(valueAction.vector4Value); break;
                        }
                        break;
                    }
            }
        }
    }
}
