/*
 * Writes a value to one parameter of an Animator, choosing the setter from the parameter's
 * declared type. OnExecute finds the parameter by its position in the Animator's parameter array.
 * It reads a bool, float or int through _valueVar and routes it to one of three static Execute
 * overloads, which code can also call directly with a parameter name. Triggers share the bool
 * path: true fires the trigger and false clears it.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sets the value of the specified Animator parameter.")]
    [Help("es", "Modifica el valor del parámetro de Animator especificado.")]
    public sealed class SetAnimatorParameter : Action
    {
        [SerializeField]
        private Animator _target;
        [SerializeField]
        private Variable _targetVar;
        /// <summary>
        /// A position in animator.parameters, not a name; reordering the controller's parameters
        /// changes which one this selects.
        /// </summary>
        [SerializeField]
        private int _parameterIndex = 0;
        [SerializeField]
        private string _parameterName;
        /// <summary>
        /// Only one of the three value fields is read, picked by the parameter's type; Trigger
        /// reuses _boolValue.
        /// </summary>
        [SerializeField]
        private int _intValue;
        [SerializeField]
        private float _floatValue;
        [SerializeField]
        private bool _boolValue;
        [SerializeField]
        private Variable _valueVar;

        protected override void OnExecute()
        {
            var animator = _targetVar.GetComponent<Animator>(_target);
            if (animator == null)
            {
                return;
            }
            // An Animator with zero parameters has nothing to set.
            if (animator.parameters.Length == default(int))
            {
                return;
            }
            // Example: with 3 parameters, indices 0 to 2 are accepted, while 3 or -1 return
            // without effect.
            if (_parameterIndex < 0 || _parameterIndex >= animator.parameters.Length)
            {
                return;
            }
            
            var parameter = animator.parameters[_parameterIndex];
            if (parameter == null)
            {
                return;
            }
            
            switch (parameter.type)
            {
                case AnimatorControllerParameterType.Bool:
                    // The Bool case passes asTrigger false explicitly; the Trigger case below
                    // passes true with the same value.
                    Execute(animator, parameter.name, _valueVar.GetValue(_boolValue), false);
                    break;
                case AnimatorControllerParameterType.Float:
                    // The float overload is chosen at compile time from the type that GetValue
                    // returns for a float argument; the Int case works the same way.
                    Execute(animator, parameter.name, _valueVar.GetValue(_floatValue));
                    break;
                case AnimatorControllerParameterType.Int:
                    Execute(animator, parameter.name, _valueVar.GetValue(_intValue));
                    break;
                case AnimatorControllerParameterType.Trigger:
                    Execute(animator, parameter.name, _valueVar.GetValue(_boolValue), true);
                    break;
            }
        }
        
        public static void Execute(Animator animator, string parameterName, int value)
        {
            if (animator == null)
            {
                return;
            }
            animator.SetInteger(parameterName, value);
        }
        
        public static void Execute(Animator animator, string parameterName, float value)
        {
            if (animator == null)
            {
                return;
            }
            animator.SetFloat(parameterName, value);
        }
        
        public static void Execute(Animator animator, string parameterName, bool value, bool asTrigger = false)
        {
            if (animator == null)
            {
                return;
            }
            // In trigger mode, true calls SetTrigger and false calls ResetTrigger, so a pending
            // trigger can be cleared.
            if (asTrigger)
            {
                if (value)
                {
                    animator.SetTrigger(parameterName);
                }
                else
                {
                    animator.ResetTrigger(parameterName);
                }
            }
            else
            {
                animator.SetBool(parameterName, value);
            }
        }
    }
}
