/*
 * Inserts text into the string value of a Variable at a character index. The text and the index
 * are each resolved through an optional Variable. The result is stored back through SetValue with
 * this GameObject as context.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Inserts text in the specified Variable.")]
    [Help("es", "Inserta texto en la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class InsertInString : Action
    {
        [UnityEngine.SerializeField]
        private string _insert = "";

        [UnityEngine.SerializeField]
        private Variable _insertVar = null;

        [UnityEngine.SerializeField]
        private int _index = 0;

        [UnityEngine.SerializeField]
        private Variable _indexVar = null;

        [UnityEngine.SerializeField]
        private Variable _variable = null;

        protected override void OnExecute()
        {
            Execute(_insertVar.GetValue(_insert), _indexVar.GetValue(_index), _variable, gameObject);
        }

        public static void Execute(string text, int index, Variable variable, GameObject context = null)
        {
            if(variable == null)
            {
                return;
            }

            // When the variable is indirect, the insertion changes the variable it points to.
            Variable indirectVariable = variable.isIndirect ? variable.indirection : variable;
            if(indirectVariable == null)
            {
                return;
            }

            // The current value is read with "" as the default. string.Insert throws when the
            // index is negative or past the end, because the index is not clamped here. For
            // example, inserting "X" at 1 into "abc" gives "aXbc".
            indirectVariable.SetValue(indirectVariable.GetValue("").Insert(index, text), context);
        }
    }
}
