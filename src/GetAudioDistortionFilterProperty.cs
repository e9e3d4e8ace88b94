/*
 * Reads the distortionLevel of an AudioDistortionFilter into the inherited _output when the
 * function executes. The filter is looked up through _sourceVar together with the serialized
 * _source, which OnReset fills from the same GameObject.
 */
using UnityEngine;

namespace GameFlow {
    [Help("en", "Gets a property of the specified AudioDistortionFilter component.")]
    [Help("es", "Lee una propiedad del componente AudioDistortionFilter especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAudioDistortionFilterProperty : Function {

        public enum Property {
            DistortionLevel
        }

        /// <summary>
        /// Serialized fallback reference; OnReset sets it to the filter on this GameObject, or to
        /// null when there is none.
        /// </summary>
        [SerializeField] private AudioDistortionFilter _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        #region Setup & Teardown

        protected override void OnReset() {
            _source = gameObject.GetComponent<AudioDistortionFilter>();
        }

        #endregion

        #region Execution

        protected override void OnExecute() {
            // When no filter is found, the method returns before it touches _output.
            AudioDistortionFilter filter = _sourceVar.GetComponent( _source );
            if ( filter == null )
                return;

            switch ( _property ) {
                case Property.DistortionLevel:
                    _output.SetValue( filter.distortionLevel );
                    break;
            }
        }
        
        #endregion
    }
}
