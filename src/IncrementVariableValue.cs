/*
 * Adds an action's value to a numeric Variable in place. Execute does nothing for a null variable,
 * a null action, a missing indirect target or a read-only target. Otherwise it adds the part of
 * the action's value that matches the target's data type.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Increments the numeric value of the specified Variable.")]
    [Help("es", "Incrementa el valor numérico de la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class IncrementVariableValue : NumericVariableAction
    {
        protected override void OnExecute()
        {
            Execute(variable, this);
        }

        public static void Execute(Variable variable, ValueAction valueAction)
        {
            if(variable == null)
            {
                return;
            }

            if(valueAction == null)
            {
                return;
            }

            // Indirection is followed once, so the change lands on the referenced variable rather
            // than the reference.
            Variable indirectVariable = variable.isIndirect ? variable.indirection : variable;
            if(indirectVariable == null)
            {
                return;
            }

            if(indirectVariable.isReadOnly)
            {
                return;
            }

            // Data types without a case are left unchanged. For example, an Integer variable
            // holding 5 plus an action intValue of 3 becomes 8.
            switch(indirectVariable.dataType)
            {
                case DataType.Integer: indirectVariable.intValue += valueAction.intValue;
                    break;
                case DataType.Float: indirectVariable.floatValue += valueAction.floatValue;
                    break;
                case DataType.Vector2: indirectVariable.vector2Value += valueAction.vector2Value;
                    break;
                case DataType.Vector3: indirectVariable.vector3Value += valueAction.vector3Value;
                    break;
                // Rect and Bounds are combined with an Add call and assigned back instead of using
                // +=.
                case DataType.Rect: indirectVariable.rectValue = indirectVariable.rectValue.Add(valueAction.rectValue);
                    break;
                case DataType.Bounds: indirectVariable.boundsValue = indirectVariable.boundsValue.Add(valueAction.boundsValue);
                    break;
                case DataType.Vector4: indirectVariable.vector4Value += valueAction.vector4Value;
                    break;
            }
        }
    }
}
