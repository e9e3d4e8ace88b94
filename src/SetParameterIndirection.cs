/*
 * Passes _parameter and _valueVar to SetVariableIndirection.Execute, so a Parameter's indirection
 * is set through the same code as a Variable's.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Sets the value of indirection for the specified Parameter.")]
    [Help("es", "Establece el valor de indirección para la Parameter especificada.")]
    [AddComponentMenu("")]
    public sealed class SetParameterIndirection : Action
    {
        [SerializeField]
        Parameter _parameter;

        [SerializeField]
        Variable _valueVar;

        protected override void OnExecute() 
        {
            SetVariableIndirection.Execute(_parameter, _valueVar);
        }
    }
}
