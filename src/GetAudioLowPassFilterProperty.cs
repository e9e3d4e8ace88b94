/*
 * Reads a setting of an AudioLowPassFilter into _output: its custom cutoff curve, its cutoff
 * frequency or its resonance Q. OnReset fills _source from the same GameObject. OnExecute looks
 * the filter up through _sourceVar and _source, returns early when it is null, and otherwise
 * switches on _property.
 */
using UnityEngine;

namespace GameFlow {
    [Help("en", "Gets a property of the specified AudioLowPassFilter component.")]
    [Help("es", "Lee una propiedad del componente AudioLowPassFilter especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAudioLowPassFilterProperty : Function {

        public enum Property {
            /// <summary>
            /// The first member yields a curve object, while the other two yield numbers, so the
            /// output variable must be able to hold whichever type is selected.
            /// </summary>
            CustomCutoffCurve,
            CutoffFrequency,
            LowpassResonanceQ
        }

        [SerializeField] private AudioLowPassFilter _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        #region Setup & Teardown

        protected override void OnReset() {
            _source = gameObject.GetComponent<AudioLowPassFilter>();
        }

        #endregion

        #region Execution

        protected override void OnExecute() {
            AudioLowPassFilter filter = _sourceVar.GetComponent( _source );
            if ( filter == null )
                return;

            switch ( _property ) {
                case Property.CustomCutoffCurve:
                    // customCutoffCurve is an AnimationCurve, so this case writes a curve
                    // reference rather than a float.
                    _output.SetValue( filter.customCutoffCurve );
                    break;
                case Property.CutoffFrequency:
                    _output.SetValue( filter.cutoffFrequency );
                    break;
                case Property.LowpassResonanceQ:
                    _output.SetValue( filter.lowpassResonanceQ );
                    break;
            }
        }

        #endregion
    }
}
