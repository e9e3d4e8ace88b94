/*
 * Copies the value held by a ValueAction into a Parameter, or into the Variable it points to,
 * choosing the typed field to write from the target's data type. OnExecute passes the component's
 * own parameter and itself as the source, plus an optional format string. The static Execute can
 * also be called from other code.
 */
using System;
using UnityEngine;

namespace GameFlow {

  [Help("en", "Sets the value of the specified Parameter.")]
  [Help("es", "Modifica el valor del Parameter especificado.")]
  [AddComponentMenu("")]
  public sealed class SetParameterValue : ParameterAction {

    #region Private Fields
    /// <summary>
    /// Format string used only when the target is a String and the source variable is numeric.
    /// _formatVar, when it resolves, supplies the text instead.
    /// </summary>
    [SerializeField] private string _format;
    [SerializeField] private Variable _formatVar;
    #endregion

    #region Protected Methods
    protected override void OnExecute() {
      // The format is resolved on every execution, so a change to _formatVar takes effect the next
      // time the action runs.
      Execute(parameter, this, gameObject, _formatVar.GetValue(_format));
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Returns without writing if the parameter, the action or the resolved target is missing, or
    /// if the target is read-only. Otherwise exactly one typed property of the target is assigned,
    /// from the matching typed value of the action.
    /// </summary>
    public static void Execute(Parameter parameter, ValueAction action,
      GameObject context = null, string format = "") {
      if (parameter == null) return;
      if (action == null) return;
      // An indirect parameter writes through to the Variable it refers to, not to itself.
      Variable p = parameter.isIndirect ? parameter.indirection : parameter;
      if (p == null || p.isReadOnly) return;
      switch (p.dataType) {
        case DataType.String:
          Variable formatArgument = action.valueVar;
          // A numeric source variable is formatted with the given format and context before
          // expansion. Any other source is taken as a plain string. Both results then go through
          // StringUtils.Expanded with the same context.
          if (formatArgument != null && formatArgument.IsNumeric()) {
            p.stringValue = StringUtils.Expanded(
                action.valueVar.GetValue(action.stringValue, format, context), context);
          } else {
            p.stringValue = StringUtils.Expanded(
                action.valueVar.GetValue(action.stringValue), context);
          }
          break;
        case DataType.Tag:
          p.tagValue = action.stringValue;
          break;
        case DataType.Integer:
          p.intValue = action.intValue;
          break;
        case DataType.Layer:
          p.layerValue = action.intValue;
          break;
        case DataType.Float:
          p.floatValue = action.floatValue;
          break;
        case DataType.Boolean:
          p.boolValue = action.boolValue;
          break;
        case DataType.Toggle:
          p.toggleValue = action.boolValue;
          break;
        case DataType.Vector2:
          p.vector2Value = action.vector2Value;
          break;
        case DataType.Vector3:
          p.vector3Value = action.vector3Value;
          break;
        case DataType.Rect:
          p.rectValue = action.rectValue;
          break;
        case DataType.Color:
          p.colorValue = action.colorValue;
          break;
        case DataType.Object:
          // The indirect test uses the original parameter, not p. For an indirect parameter the
          // target receives the action's Variable object itself instead of the action's object
          // value.
          p.objectValue =
              !parameter.isIndirect ?
              action.objectValue :
              action.valueVar;
          break;
        case DataType.Enum:
          Type t;
          // The enum type comes from the source variable when there is one, and otherwise from the
          // parameter. Enum.ToObject then builds the member with the stored integer, so an integer
          // of 2 yields the member whose underlying value is 2.
          if (action.valueVar != null) {
            t = action.valueVar.type;
          } else {
            t = parameter.type;
          }
          p.enumValue = (Enum)System.Enum.ToObject(t, action.enumIntValue);
          break;
        case DataType.AnimationCurve:
          p.animationCurveValue = action.animationCurveValue;
          break;
        case DataType.Bounds:
          p.boundsValue = action.boundsValue;
          break;
        case DataType.Quaternion:
          p.quaternionValue = action.quaternionValue;
          break;
        case DataType.Vector4:
          p.vector4Value = action.vector4Value;
          break;
      }
    }
    #endregion

  }

}
