/*
 * Adds this action's value to a Parameter's numeric value by handing the parameter to
 * IncrementVariableValue.Execute. The same null, indirection, read-only and data-type rules
 * therefore apply.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Increments the numeric value of the specified Parameter.")]
    [Help("es", "Incrementa el valor numérico del Parameter especificado.")]
    [AddComponentMenu("")]
    public sealed class IncrementParameterValue : NumericParameterAction
    {
        protected override void OnExecute()
        {
            Execute(parameter, this);
        }

        public static void Execute(Parameter parameter, ValueAction valueAction)
        {
            IncrementVariableValue.Execute(parameter, valueAction);
        }
    }
}
