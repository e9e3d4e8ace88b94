/*
 * Appends text to a string Variable. The text is either free text, which may itself come from a
 * Variable, or one of three sequences: line feed, carriage return plus line feed, or tab. The
 * static Execute does the appending and takes the GameObject used as context for the write.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Adds text to the specified Variable.")]
    [Help("es", "Agrega texto a la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class AddToString : Action
    {
        public enum AddType { Text, SpecialChar }
        public enum Special { LF, CRLF, Tab }

        [SerializeField] private AddType _type = AddType.Text;
        [SerializeField] private string _text;
        [SerializeField] private Variable _textVar = null;
        [SerializeField] private Special _special;
        [SerializeField] private Variable _variable = null;

        protected override void OnExecute()
        {
            switch (_type)
            {
                case AddType.Text:
                    Execute(_textVar.GetValue(_text), _variable, gameObject);
                    break;

                case AddType.SpecialChar:
                    switch (_special)
                    {
                        case Special.LF:
                            Execute("\n", _variable, gameObject);
                            break;

                        case Special.CRLF:
                            Execute("\r\n", _variable, gameObject);
                            break;

                        case Special.Tab:
                            Execute("\t", _variable, gameObject);
                            break;
                    }
                    break;
            }
        }

        public static void Execute(string text, Variable variable, GameObject context = null)
        {
            if (variable == null)
            {
                return;
            }

            // An indirect Variable is followed one step, and the text is appended to the Variable
            // it points to.
            var var = variable.isIndirect ? variable.indirection : variable;

            if (var == null)
            {
                return;
            }

            // The current value is read, with an empty string when there is none, then the text is
            // appended and the result is written back with the context. For example, "Score" with
            // text ":" becomes "Score:". A null text leaves the value as it was.
            var.SetValue(var.GetValue(string.Empty) + text, context);
        }
    }
}
