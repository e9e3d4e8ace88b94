/*
 * Writes the character count of a variable's string into the function's output. If either the
 * variable or the output is missing, it does nothing.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Gets the length in characters of the string stored in the specified Variable.")]
    [Help("es", "Obtiene la longitud en caracteres del texto almacenado en la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class GetStringLength : Function
    {
        [SerializeField]
        private Variable _variable = null;

        protected override void OnExecute()
        {
            // Both ends must be set, because the value is read from `_variable` and written to
            // `_output`.
            if (_variable == null || _output == null)
            {
                return;
            }
            var value = _variable.GetValue("");
            // `Length` counts UTF-16 code units, so "hello" gives 5.
            _output.SetValue(value.Length);
        }
    }
}
