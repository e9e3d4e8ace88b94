/*
 * Extracts part of a variable's string and writes it to the output, either a given number of
 * characters or everything from the start index to the end. The start and length each come from a
 * variable, with inspector-assigned fallbacks passed as arguments. The bounds are clamped so that
 * Substring never receives an index outside the text.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Gets a part of the string stored in the specified Variable.")]
    [Help("es", "Obtiene una parte de la cadena almacenada en la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class GetSubstring : Function
    {
        /// <summary>
        /// `Length` takes up to `_length` characters from the start. `ToEnd` takes everything from
        /// the start onward and ignores the length settings.
        /// </summary>
        public enum Mode
        {
            Length,
            ToEnd,
        }

        [SerializeField]
        private Variable _variable = null;
        [SerializeField]
        private int _start = 0;
        [SerializeField]
        private Variable _startVar = null;
        [SerializeField]
        private int _length = 0;
        [SerializeField]
        private Variable _lengthVar = null;
        [SerializeField]
        private Mode _mode = Mode.Length;

        protected override void OnExecute()
        {
            if (_variable == null || _output == null)
            {
                return;
            }
            // With text "abcdef", a start of -3 becomes 0 and a start of 10 becomes 6. A start of
            // 6 then yields an empty string in either mode.
            int start = _startVar.GetValue(_start);
            string text = _variable.GetValue("");
            // Start and length are clamped to the bounds of the text.
            if (start < 0)
            {
                start = 0;
            }
            if (start > text.Length)
            {
                start = text.Length;
            }
            switch (_mode)
            {
                case Mode.Length:
                    // The length is read only in this mode, so in `ToEnd` mode the length variable
                    // is never consulted.
                    int length = _lengthVar.GetValue(_length);
                    if (length < 0)
                    {
                        length = 0;
                    }
                    // This relies on `start` already being clamped, so `text.Length - start` is
                    // never negative. With "abcdef", start 4 and length 5, the length becomes 2
                    // and the output is "ef".
                    if (length > text.Length - start)
                    {
                        length = text.Length - start;
                    }
                    _output.SetValue(text.Substring(start, length));
                    break;
                case Mode.ToEnd:
                    // This is valid because `start` is at most `text.Length`. `Substring` at
                    // exactly the length returns an empty string.
                    _output.SetValue(text.Substring(start));
                    break;
            }
        }
    }
}
