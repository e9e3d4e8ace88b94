/*
 * Looks up where a given item sits in a List and writes that index to the output. The list and the
 * candidate values come from the ListItemFunction base. The list's dataType decides which typed
 * value is searched for, so only the value matching the element type is used. Data types without a
 * case fall to the default branch, which writes -1.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en","Gets the index of the given item in the specified List.")]
    [Help("es","Devuelve el índice del elemento dado en la List especificada.")]
    [AddComponentMenu("")]
    public sealed class GetIndexOfItemInList : ListItemFunction
    {
        #region EVENT HANDLERS

        protected override void OnExecute()
        {
            // Both guards return without writing, so the output keeps its previous value when the
            // list or the output is missing.
            if (list == null)
                return;
            
            if (_output == null)
                return;
            
            // Tag shares the string lookup, Layer the int one and Toggle the bool one. This
            // matches GetItemFromList, which reads those types with GetStringAt, GetIntAt and
            // GetBoolAt.
            switch (list.dataType)
            {
                case DataType.String:
                case DataType.Tag:
                {
                    _output.SetValue(list.IndexOf(stringValue));
                }
                return;
                
                case DataType.Integer:
                case DataType.Layer:
                {
                    _output.SetValue(list.IndexOf(intValue));
                }
                return;
                
                case DataType.Float:
                {
                    _output.SetValue(list.IndexOf(floatValue));   
                }
                return;
                
                case DataType.Boolean:
                case DataType.Toggle:
                {
                    _output.SetValue(list.IndexOf(boolValue));
                }
                return;
                
                case DataType.Vector2:
                {
                    _output.SetValue(list.IndexOf(vector2Value));
                }
                return;
                
                case DataType.Vector3:
                {
                    _output.SetValue(list.IndexOf(vector3Value));
                }
                return;
                
                case DataType.Rect:
                {
                    _output.SetValue(list.IndexOf(rectValue));
                }
                return;
                
                case DataType.Color:
                {
                    _output.SetValue(list.IndexOf(colorValue));
                }
                return;

                case DataType.Object:
                {
                    _output.SetValue(list.IndexOf(objectValue));
                }
                return;

                // Enum items are matched by their integer value through enumIntValue.
                case DataType.Enum:
                {
                    _output.SetValue(list.IndexOf(enumIntValue));
                }
                return;
                
                // Any data type not listed above reports -1 rather than leaving the output
                // unchanged.
                default:
                {
                    _output.SetValue(-1);
                }
                return;
            }
        }

        #endregion
    }
}
