/*
 * Restores a Variable to its default value through ResetValue, following one level of indirection.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Resets the value of the specified Variable to the default persistent value.")]
    [Help("es", "Restaura el valor de la Variable especificada a su valor persistente por defecto.")]
    [AddComponentMenu("")]
    public sealed class ResetVariableValue : Action
    {
        [SerializeField]
        private Variable _variable;

        public Variable variable { get { return _variable; } }

        protected override void OnExecute()
        {
            Execute(variable);
        }

        public static void Execute(Variable variable)
        {
            if (variable == null) return;

            // An indirect variable is resolved first, and the variable it points at is reset; an
            // unset indirection does nothing.
            Variable rootVar = variable.isIndirect ? variable.indirection : variable;
            if (rootVar == null) return;

            // Unlike MultiplyVariableValue, no read-only check is made before resetting.
            rootVar.ResetValue();
        }
    }
}
