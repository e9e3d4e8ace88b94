/*
 * Copies the current value of one Animator parameter into _output. It picks the parameter by its
 * position in the Animator's parameter array, reads its name and type, and calls the matching
 * getter. Out-of-range indices or a missing Animator write nothing.
 */
using UnityEngine;

namespace GameFlow {
    /// Gets the value of the specified Animator parameter.
    [AddComponentMenu("")]
    [Help("en", "Gets the value of the specified Animator parameter.")]
    [Help("es", "Obtiene el valor del parámetro de Animator especificado.")]
    public sealed class GetAnimatorParameter: Function {
    
        // *** Exposed properties
    
        [SerializeField] private Animator _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// Position in source.parameters at run time, so it depends on the order of the
        /// controller's parameters.
        /// </summary>
        [SerializeField] private int _parameterIndex;
        [SerializeField] private string _parameterName;

        protected override void OnExecute() {
            var source = _sourceVar.GetComponent<Animator>(_source);
            if (source == null)
                return;

            var parameters = source.parameters;
            // Rejects indices outside 0 to Length-1. With 3 parameters, index 3 or -1 returns
            // without writing.
            if (parameters == null || _parameterIndex < 0 || _parameterIndex >= parameters.Length)
                return;

            var parameter = parameters[_parameterIndex];
            if (parameter == null)
                return;

            switch (parameter.type) {
                case AnimatorControllerParameterType.Bool:
                // Triggers are read with GetBool, so the output is true while the trigger is set
                // and not yet consumed.
                case AnimatorControllerParameterType.Trigger:
                    // The value is fetched by the parameter's name, not by its index.
                    _output.SetValue(source.GetBool(parameter.name));
                    break;
                case AnimatorControllerParameterType.Float:
                    _output.SetValue(source.GetFloat(parameter.name));
                    break;
                case AnimatorControllerParameterType.Int:
                    _output.SetValue(source.GetInteger(parameter.name));
                    break;
            }
        }
    }
}
