/*
 * Removes items from a List, either the item at an index or items equal to a value. The value can
 * remove only the first match or every match. Index and value come from the ListItemIndexAction
 * base.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Removes an item from the specified List.")]
    [Help("es", "Elimina un elemento de la List especificada.")]
    [AddComponentMenu("")]
    public sealed class RemoveItemFromList : ListItemIndexAction
    {
        public enum RemovalType
        {
            ItemAt,
            FirstOccurrenceOf,
            AllOccurrencesOf
        }

        /// <summary>
        /// Selects between index removal and the two value-based modes.
        /// </summary>
        [SerializeField]
        private RemovalType     _removal;

        protected override void OnExecute()
        {
            List list = GetList();
            // A missing list does nothing.
            if (list != null)
            {
                switch (_removal)
                {
                    case RemovalType.ItemAt:
                        {
                            int index = GetIndex();
                            // An invalid index is ignored rather than raising an error.
                            if (list.IsIndexValid(index)) list.RemoveValueAt(index);
                        }
                        break;

                    case RemovalType.FirstOccurrenceOf:
                    case RemovalType.AllOccurrencesOf:
                        {
                            bool removeAll = _removal == RemovalType.AllOccurrencesOf;
                            // The value to compare is taken from the typed field that matches the
                            // list's data type. For example, a Vector3 list compares against
                            // vector3Value. Types not listed remove nothing.
                            switch (list.dataType)
                            {
                                case DataType.String:
                                // Tags share the string path and layers share the integer path;
                                // Toggle shares the boolean path.
                                case DataType.Tag: list.Remove(stringValue, removeAll); break;
                                case DataType.Integer:
                                case DataType.Layer: list.Remove(intValue, removeAll); break;
                                case DataType.Float: list.Remove(floatValue, removeAll); break;
                                case DataType.Boolean:
                                case DataType.Toggle: list.Remove(boolValue, removeAll); break;
                                case DataType.Vector2: list.Remove(vector2Value, removeAll); break;
                                case DataType.Vector3: list.Remove(vector3Value, removeAll); break;
                                case DataType.Vector4: list.Remove(vector4Value, removeAll); break;
                                case DataType.Rect: list.Remove(rectValue, removeAll); break;
                                case DataType.Color: list.Remove(colorValue, removeAll); break;
                                case DataType.Object: list.Remove(objectValue, removeAll); break;
                                // The stored integer is converted to a member of the list's enum
                                // type before comparing.
                                case DataType.Enum: list.Remove((Enum) Enum.ToObject(list.type, enumIntValue), removeAll); break;
                                case DataType.AnimationCurve: list.Remove(animationCurveValue, removeAll); break;
                                case DataType.Bounds: list.Remove(boundsValue, removeAll); break;
                                case DataType.Quaternion: list.Remove(quaternionValue, removeAll); break;
                            }
                        }
                        break;
                }
            }
        }
    }
}
