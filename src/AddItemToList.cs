/*
 * Appends one value to a List. The list's own dataType decides which of the inherited typed values
 * is added. Some data types share a value: Tag uses the string value, Layer the integer value, and
 * Toggle the boolean value. A data type with no case in the switch adds nothing.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Adds an item to the specified List.")]
    [Help("es", "Añade un elemento a la lista (List) especificada.")]
    [AddComponentMenu("")]
    public sealed class AddItemToList : ListItemAction
    {
        protected override void OnExecute()
        {
            var list = GetList();

            if (list == null)
            {
                return;
            }

            // The switch follows the list's type, not the item's, so the value field matching the
            // list's type is the one that must be filled.
            switch (list.dataType)
            {
                case DataType.String:
                case DataType.Tag:
                    list.AddValue(stringValue);
                    break;

                case DataType.Integer:
                case DataType.Layer:
                    list.AddValue(intValue);
                    break;

                case DataType.Float:
                    list.AddValue(floatValue);
                    break;

                case DataType.Boolean:
                case DataType.Toggle:
                    list.AddValue(boolValue);
                    break;

                case DataType.Vector2:
                    list.AddValue(vector2Value);
                    break;

                case DataType.Vector3:
                    list.AddValue(vector3Value);
                    break;

                case DataType.Vector4:
                    list.AddValue(vector4Value);
                    break;

                case DataType.Rect:
                    list.AddValue(rectValue);
                    break;

                case DataType.Color:
                    list.AddValue(colorValue);
                    break;

                case DataType.Object:
                    list.AddValue(objectValue);
                    break;

                case DataType.Enum:
                    // Enums are kept as an integer and rebuilt as a member of the list's enum
                    // type. Enum.ToObject does not check that the number is a named member, so
                    // integer 7 becomes value 7 even if no member has it.
                    list.AddValue((Enum)Enum.ToObject(list.type, enumIntValue));
                    break;

                case DataType.AnimationCurve:
                    list.AddValue(animationCurveValue);
                    break;

                case DataType.Bounds:
                    list.AddValue(boundsValue);
                    break;

                case DataType.Quaternion:
                    list.AddValue(quaternionValue);
                    break;
            }
        }
    }
}
