/*
 * Reads the item at an index in a List and writes it to an output variable in the form that
 * matches the list's dataType. OnExecute gets the list and index from the ListIndexFunction base
 * and passes them to the static ExecuteWith. Other code can call ExecuteWith directly with its own
 * list, index and output.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en","Gets the item at the given index in the specified List.")]
    [Help("es","Recupera el elemento en el índice dado de la List especificada.")]
    [AddComponentMenu("")]
    public sealed class GetItemFromList : ListIndexFunction
    {
        #region EVENT HANDLERS

        protected override void OnExecute()
        {
            ExecuteWith(GetList(), GetIndex(), _output);
        }

        #endregion

        #region PUBLIC API

        /// <summary>
        /// Returns silently on a null list, a null output or an index IsIndexValid rejects, so the
        /// output keeps its earlier value in each of those cases.
        /// </summary>
        public static void ExecuteWith(List list, int index, Variable output)
        {
            if (list == null)
                return;
            
            if (output == null)
                return;

            if (!list.IsIndexValid(index))
                return;

            // Tag, Layer and Toggle share the string, int and bool getters with String, Integer
            // and Boolean. They write through the dedicated SetTagValue, SetLayerValue and
            // SetToggleValue instead of plain SetValue. A dataType with no case here writes
            // nothing.
            switch (list.dataType)
            {
                case DataType.String:
                    {
                        output.SetValue(list.GetStringAt(index));
                    }
                    return;

                case DataType.Tag:
                    {
                        output.SetTagValue(list.GetStringAt(index));
                    }
                    return;

                case DataType.Integer:
                    {
                        output.SetValue(list.GetIntAt(index));
                    }
                    return;

                case DataType.Layer:
                    {
                        output.SetLayerValue(list.GetIntAt(index));
                    }
                    return;

                case DataType.Float:
                    {
                        output.SetValue(list.GetFloatAt(index));
                    }
                    return;

                case DataType.Boolean:
                    {
                        output.SetValue(list.GetBoolAt(index));
                    }
                    return;

                case DataType.Toggle:
                    {
                        output.SetToggleValue(list.GetBoolAt(index));
                    }
                    return;

                case DataType.Vector2:
                    {
                        output.SetValue(list.GetVector2At(index));
                    }
                    return;

                case DataType.Vector3:
                    {
                        output.SetValue(list.GetVector3At(index));
                    }
                    return;

                case DataType.Rect:
                    {
                        output.SetValue(list.GetRectAt(index));
                    }
                    return;

                case DataType.Color:
                    {
                        output.SetValue(list.GetColorAt(index));
                    }
                    return;

                case DataType.Object:
                    {
                        output.SetValue(list.GetObjectAt(index));
                    }
                    return;

                case DataType.Enum:
                    {
                        // Enum items are read with GetEnumAt, while GetIndexOfItemInList matches
                        // enums by their int value.
                        output.SetValue(list.GetEnumAt(index));
                    }
                    return;
            }
        }

        #endregion
    }
}
