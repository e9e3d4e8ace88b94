/*
 * Reads the material of a Skybox component and writes it to the function's output. The Skybox
 * comes from `_sourceVar.GetComponent`, given the inspector-assigned `_source`. `Material` is the
 * only selectable property.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Gets a property of the specified Skybox component.")]
    [Help("es", "Lee una propiedad del componente Skybox especificado.")]
    [AddComponentMenu("")]
    public sealed class GetSkyboxProperty : Function
    {
        public enum Property
        {
            Material,
        }

        [SerializeField]
        private Skybox _source = null;
        [SerializeField]
        private Variable _sourceVar = null;
        [SerializeField]
        private Property _property = Property.Material;

        protected override void OnReset()
        {
            _source = gameObject.GetComponent<Skybox>();
        }

        protected override void OnExecute()
        {
            // The component is resolved on every execution. A null or destroyed Skybox returns
            // before anything is written to the output.
            var src = _sourceVar.GetComponent<Skybox>(_source);
            if (src == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.Material:
                    _output.SetValue(src.material);
                    break;
            }
        }
    }
}
