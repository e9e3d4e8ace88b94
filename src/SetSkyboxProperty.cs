/*
 * Replaces the material of a camera's Skybox component when the action executes. The component
 * comes from _targetVar with _target passed in, and the material comes from _valueVar with
 * _materialValue passed in.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified Skybox.")]
    [Help("es", "Modifica una propiedad del componente Skybox especificado.")]
    public sealed class SetSkyboxProperty : Action {
        public enum Property {
            Material
        }
        [SerializeField] Skybox _target;
        [SerializeField] Variable _targetVar;
        [SerializeField] Property _property;
        [SerializeField] Material _materialValue;
        [SerializeField] Variable _valueVar;
        protected override void OnReset() {
            _target = gameObject.GetComponent<Skybox>();
        }
        protected override void OnExecute() {
            var obj = _targetVar.GetComponent<Skybox>(_target);
            if (obj == null) return;
            switch (_property) {
                // A value that is not a Material becomes null through as, leaving the Skybox
                // component with no material.
                case Property.Material: obj.material = _valueVar.GetValue(_materialValue) as Material; break;
            }
        }
    }
}
