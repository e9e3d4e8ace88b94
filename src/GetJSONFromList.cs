/*
 * Builds a JSON text from a List's entries and stores it in the function's output. OnExecute
 * passes the serialized settings to the static Execute, which can also be called on its own.
 * Execute writes either an object with one key per entry or an array of one-key objects. It can
 * prefix the result with the list id as a key and add newlines and spaces when pretty is set.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using GF = GameFlow;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Generates the JSON representation for the data contained in the specified List.")]
    [Help("es", "Genera la representación JSON de los datos contenidos en la lista (List) especificada.")]
    public sealed class GetJSONFromList : GF.ListFunction
    {
        public enum Format
        {
            Object = 0,
            Array = 1
        }

        /// <summary>
        /// Defaults to Object, the first enum value.
        /// </summary>
        [SerializeField] private Format _format = default(Format);
        [SerializeField] private bool _useListId = true;
        [SerializeField] private bool _pretty = true;

        protected override void OnExecute()
        {
            // With no output to receive the result, nothing is built.
            if (_output == null)
            {
                return;
            }

            string json = Execute(list, _format, _useListId, _pretty);
            _output.SetValue(json);
        }

        public static string Execute(List list, Format format, bool useListId, bool pretty)
        {
            // When pretty is false both strings are empty, so the text has no whitespace at all.
            string NL = pretty ? "\n" : "";
            string SP = pretty ? " " : "";

            StringBuilder jsonBuilder = new StringBuilder();
            switch (format)
            {
                case Format.Object:
                    if (list == null)
                    {
                        // A null list gives an empty container and skips the list-id prefix.
                        return "{" + SP + "}";
                    }
                    // The prefix makes the result a key-value fragment, "id": {...}, rather than a
                    // standalone JSON document.
                    if (useListId)
                    {
                        jsonBuilder.Append("\"" + list.id + "\"");
                        jsonBuilder.Append(":" + SP);
                    }
                    jsonBuilder.Append("{" + NL);
                    for (int i = 0, iMax = list.Count; i < iMax; i++)
                    {
                        Variable variable = list.GetVariableAt(i);
                        if (variable != null)
                        {
                            jsonBuilder.Append(SP + SP + "\"" + variable.id + "\":" + SP);
                            jsonBuilder.Append(variable.GetValueAsJSON());
                        }
                        else
                        {
                            jsonBuilder.Append(SP + SP + "\"" + i + "\":" + SP);
                            jsonBuilder.Append(list.GetJSONValueAt(i));
                        }
                        // Every entry except the last gets a trailing comma. For example, two
                        // entries a and b whose values render as 1 and 2 give "{\n  \"a\": 1, \n
                        // \"b\": 2\n}" when pretty.
                        jsonBuilder.Append(i < iMax - 1 ? "," + SP + NL : NL);
                    }
                    jsonBuilder.Append("}");
                    break;

                case Format.Array:
                    if (list == null)
                    {
                        return "[" + SP + "]";
                    }
                    if (useListId)
                    {
                        jsonBuilder.Append("\"" + list.id + "\"");
                        jsonBuilder.Append(":" + SP);
                    }
                    jsonBuilder.Append("[" + NL);
                    for (int i = 0, iMax = list.Count; i < iMax; i++)
                    {
                        jsonBuilder.Append(SP + SP + "{" + SP);
                        Variable variable = list.GetVariableAt(i);
                        // Here the key is always the index, even when the entry has a Variable
                        // with an id.
                        jsonBuilder.Append("\"" + i + "\":" + SP);
                        if (variable != null)
                        {
                            jsonBuilder.Append(variable.GetValueAsJSON());
                        }
                        else
                        {
                            jsonBuilder.Append(list.GetJSONValueAt(i));
                        }
                        jsonBuilder.Append(i < iMax - 1 ? SP + "}," + NL : SP + "}" + NL);
                    }
                    jsonBuilder.Append("]");
                    break;

                // Any other enum value leaves the builder empty, so an empty string is returned.
                default:
                    break;
            }

            return jsonBuilder.ToString();
        }
    }
}
