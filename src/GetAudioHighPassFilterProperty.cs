/*
 * Exposes the cutoff frequency or the resonance Q of an AudioHighPassFilter as the function's
 * output. The component is looked up through _sourceVar and _source, which OnReset sets to the
 * high-pass filter on the same GameObject. _property then picks which of the two values goes to
 * _output.
 */
using UnityEngine;

namespace GameFlow {
    [Help("en", "Gets a property of the specified AudioHighPassFilter component.")]
    [Help("es", "Lee una propiedad del componente AudioHighPassFilter especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAudioHighPassFilterProperty : Function {

        public enum Property {
            CutoffFrequency,
            HighpassResonanceQ
        }

        /// <summary>
        /// Set by OnReset from this GameObject, so a newly added function already targets a local
        /// filter if one exists.
        /// </summary>
        [SerializeField] private AudioHighPassFilter _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        #region Setup & Teardown

        protected override void OnReset() {
            _source = gameObject.GetComponent<AudioHighPassFilter>();
        }

        #endregion

        #region Execution

        protected override void OnExecute() {
            AudioHighPassFilter filter = _sourceVar.GetComponent( _source );
            if ( filter == null )
                return;

            // Only the two listed members write a value. Any other stored integer skips the switch
            // and leaves _output as it was.
            switch ( _property ) {
                case Property.CutoffFrequency:
                    _output.SetValue( filter.cutoffFrequency );
                    break;
                case Property.HighpassResonanceQ:
                    _output.SetValue( filter.highpassResonanceQ );
                    break;
            }
        }

        #endregion
    }
}
