/*
 * Copies the value held by a ValueAction into a Variable, picking which of the action's typed
 * values to read from the Variable's data type. The instance path resolves a format string and
 * hands the attached variable, this action and its GameObject to the static Execute, which other
 * code can also call directly. Execute follows one level of indirection to find the Variable that
 * is actually written. It returns with nothing changed when the variable, the action or that
 * resolved target is null, or when the target is read-only.
 */
using UnityEngine;
using System;

namespace GameFlow
{
    /// <summary>
    /// Sets the value of the specified Variable.
    /// </summary>
    [Help("en", "Sets the value of the specified Variable.")]
    [Help("es", "Modifica el valor de la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class SetVariableValue : VariableAction
    {
        /// <summary>
        /// Serialized format text, handed to _formatVar's GetValue by the format property; the
        /// result only matters when a numeric source is written into a string target.
        /// </summary>
        [SerializeField] private string _format;
        [SerializeField] private Variable _formatVar;

        /// <summary>
        /// Evaluated on every OnExecute, so whatever _formatVar yields at that moment is what
        /// Execute receives.
        /// </summary>
        public string format
        {
            get { return _formatVar.GetValue(_format); }
        }

        /// <summary>
        /// This action is passed as the ValueAction source, so its own typed value fields and
        /// valueVar supply the new value for the inherited variable.
        /// </summary>
        protected override void OnExecute()
        {
            Execute(variable, this, gameObject, format);
        }

        /// <summary>
        /// context goes to string expansion and to the numeric read, and format is used only on the
        /// numeric-to-string path; both have defaults, so callers without a GameObject or format
        /// can still call it.
        /// </summary>
        public static void Execute(Variable variable, ValueAction action, GameObject context = null, string format = "")
        {
            // Check references.
            if (variable == null)
            {
                return;
            }

            if (action == null)
            {
                return;
            }

            // Get direct or indirect target.
            Variable target = variable.isIndirect ? variable.indirection : variable;

            // When variable.isIndirect is set, the Variable it points at is written instead of the
            // one given; a missing target or a read-only one ends the call without any change or
            // error.
            if (target == null || target.isReadOnly)
            {
                return;
            }

            // Check type.
            switch (target.dataType)
            {
                // Data types that match no case below leave the target untouched. For strings, the
                // source text passes through Expanded with the context before it is stored.
                case DataType.String:
                    {
                        // Apply value.
                        if (action.valueVar != null && action.valueVar.IsNumeric())
                        {
                            // A numeric valueVar is read through the overload that also takes
                            // format and context, so a number reaching a string target goes
                            // through format before expansion.
                            target.stringValue = action.valueVar.GetValue(action.stringValue, format, context).Expanded(context);
                        }
                        else
                        {
                            // Otherwise the action's stringValue is given to valueVar's
                            // single-argument GetValue and the result is expanded the same way.
                            target.stringValue = action.valueVar.GetValue(action.stringValue).Expanded(context);
                        }
                    }
                    break;
                // Tag targets take the action's raw stringValue, with no expansion and no valueVar
                // lookup.
                case DataType.Tag:
                    {
                        // Apply value.
                        target.tagValue = action.stringValue;
                    }
                    break;
                case DataType.Integer:
                    {
                        // Apply value.
                        target.intValue = action.intValue;
                    }
                    break;
                // Layer shares the action's intValue with the Integer case.
                case DataType.Layer:
                    {
                        // Apply value.
                        target.layerValue = action.intValue;
                    }
                    break;
                case DataType.Float:
                    {
                        // Apply value.
                        target.floatValue = action.floatValue;
                    }
                    break;
                case DataType.Boolean:
                    {
                        // Apply value.
                        target.boolValue = action.boolValue;
                    }
                    break;
                // Toggle and Boolean both read the action's boolValue.
                case DataType.Toggle:
                    {
                        // Apply value.
                        target.toggleValue = action.boolValue;
                    }
                    break;
                case DataType.Vector2:
                    {
                        // Apply value.
                        target.vector2Value = action.vector2Value;
                    }
                    break;
                case DataType.Vector3:
                    {
                        // Apply value.
                        target.vector3Value = action.vector3Value;
                    }
                    break;
                case DataType.Rect:
                    {
                        // Apply value.
                        target.rectValue = action.rectValue;
                    }
                    break;
                case DataType.Color:
                    {
                        // Apply value.
                        target.colorValue = action.colorValue;
                    }
                    break;
                case DataType.Object:
                    {
                        // Apply value.
                        target.objectValue = action.objectValue;
                    }
                    break;
                // The enum type comes from valueVar when one is set, otherwise from the target's
                // own type. enumIntValue is then turned into a value of that type: 2 becomes the
                // value whose underlying number is 2, whether or not a named member has it.
                // Enum.ToObject throws if the chosen type is null or is not an enum.
                case DataType.Enum:
                    {
                        // Get type.
                        Type type = (action.valueVar == null) ? target.type : action.valueVar.type;

                        // Apply value.
                        target.enumValue = (Enum)Enum.ToObject(type, action.enumIntValue);
                    }
                    break;
                case DataType.AnimationCurve:
                    {
                        // Apply value.
                        target.animationCurveValue = action.animationCurveValue;
                    }
                    break;
                case DataType.Bounds:
                    {
                        // Apply value.
                        target.boundsValue = action.boundsValue;
                    }
                    break;
                case DataType.Quaternion:
                    {
                        // Apply value.
                        target.quaternionValue = action.quaternionValue;
                    }
                    break;
                case DataType.Vector4:
                    {
                        // Apply value.
                        target.vector4Value = action.vector4Value;
                    }
                    break;
            }
        }
    }
}
