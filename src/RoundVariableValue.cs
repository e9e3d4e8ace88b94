/*
 * Rounds a Variable's numeric contents in place to a given number of decimal places, one component
 * at a time for vectors and rects. OnExecute passes the action's variable and _decimals to the
 * static Execute. Execute follows one level of indirection, skips read-only variables and then
 * switches on the data type.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Rounds the numeric value of the specified Variable.")]
    [Help("es", "Redondea el valor numérico de la Variable especificada.")]
    public sealed class RoundVariableValue : VariableAction
    {
        /// <summary>
        /// This value is passed unchecked to System.Math.Round, which accepts only 0 to 15 digits.
        /// </summary>
        [SerializeField] private int _decimals = 2;

        protected override void OnExecute()
        {
            RoundVariableValue.Execute(this.variable, _decimals);
        }

        public static void Execute(Variable variable, int decimals)
        {
            if (variable == null)
            {
                return;
            }

            // An indirect variable is replaced by the one it points to, and only one level is
            // followed; the rounded value is written to that variable.
            Variable other = (variable.isIndirect) ? variable.indirection : variable;

            if (other == null)
            {
                return;
            }

            // Read-only variables are left as they are, and no message is given.
            if (other.isReadOnly)
            {
                return;
            }

            switch (other.dataType)
            {
                // Integers are already whole numbers, so nothing is changed. Data types not listed
                // fall to the default case and are also left unchanged.
                case DataType.Integer:
                    break;
                case DataType.Float:
                    // Rounding happens in double and is cast back to float, and midpoints round to
                    // even; for example, 2.5 with 0 decimals gives 2, and 1.23456 with 2 decimals
                    // becomes the float nearest 1.23.
                    other.floatValue = (float) System.Math.Round(other.floatValue, decimals);
                    break;
                case DataType.Vector2:
                    {
                        // Each component is rounded separately, and the new vector is assigned
                        // back in a single set.
                        float x = (float) System.Math.Round(other.vector2Value.x, decimals);
                        float y = (float) System.Math.Round(other.vector2Value.y, decimals);
                        other.vector2Value = new Vector2(x, y);
                    }
                    break;
                case DataType.Vector3:
                    {
                        float x = (float) System.Math.Round(other.vector3Value.x, decimals);
                        float y = (float) System.Math.Round(other.vector3Value.y, decimals);
                        float z = (float) System.Math.Round(other.vector3Value.z, decimals);
                        other.vector3Value = new Vector3(x, y, z);
                    }
                    break;
                case DataType.Rect:
                    {
                        float x = (float) System.Math.Round(other.rectValue.x, decimals);
                        float y = (float) System.Math.Round(other.rectValue.y, decimals);
                        float w = (float) System.Math.Round(other.rectValue.width, decimals);
                        float h = (float) System.Math.Round(other.rectValue.height, decimals);
                        other.rectValue = new Rect(x, y, w, h);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
