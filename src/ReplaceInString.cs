/*
 * Replaces every occurrence of one substring with another in a Variable's string value. The result
 * is written back to the Variable.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Gets a new replaced version of the text stored in the specified Variable.")]
    [Help("es", "Devuelve una versión reemplazada del texto guardado en la Variable.")]
    [AddComponentMenu("")]
    public sealed class ReplaceInString : Action
    {
        [SerializeField]
        private string  _replace;

        [SerializeField]
        private Variable _replaceVar;

        [SerializeField]
        private string _with;

        [SerializeField]
        private Variable _withVar;

        [SerializeField]
        private Variable _variable;

        protected override void OnExecute()
        {
            Execute(_replaceVar.GetValue(_replace), _withVar.GetValue(_with), _variable, gameObject);
        }

        /// <summary>
        /// The text to search for and its replacement come from the variables when bound, else the
        /// serialized strings.
        /// </summary>
        public static void Execute(string replace, string with, Variable variable, GameObject context = null)
        {
            if (variable == null) return;
            // A null or empty search string leaves the variable unchanged.
            if (string.IsNullOrEmpty(replace)) return;

            // For example, "a-b-c" with "-" replaced by "+" becomes "a+b+c". An unset value is
            // read as "".
            variable.SetValue(variable.GetValue("").Replace(replace, with), context);
        }
    }
}
