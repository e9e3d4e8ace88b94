/*
 * Copies one of four AudioEchoFilter settings, chosen by _property, into the inherited _output on
 * execution. OnReset points _source at the echo filter on this GameObject. OnExecute looks the
 * filter up through _sourceVar and _source, then switches on _property to pick the value.
 */
using UnityEngine;

namespace GameFlow {
    [Help("en", "Gets a property of the specified AudioEchoFilter component.")]
    [Help("es", "Lee una propiedad del componente AudioEchoFilter especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAudioEchoFilterProperty : Function {

        /// <summary>
        /// Each member maps to the filter property with the matching name in the switch below.
        /// Unity stores the serialized _property as the enum's integer, so reordering members
        /// changes which property existing assets read.
        /// </summary>
        public enum Property {
            DecayRatio,
            Delay,
            DryMix,
            WetMix
        }

        [SerializeField] private AudioEchoFilter _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        #region Setup & Teardown

        protected override void OnReset() {
            _source = gameObject.GetComponent<AudioEchoFilter>();
        }

        #endregion

        #region Execution

        protected override void OnExecute() {
            // A null result ends execution early and leaves _output untouched.
            AudioEchoFilter filter = _sourceVar.GetComponent( _source );
            if ( filter == null )
                return;

            switch ( _property ) {
                case Property.DecayRatio:
                    _output.SetValue( filter.decayRatio );
                    break;
                case Property.Delay:
                    _output.SetValue( filter.delay );
                    break;
                case Property.DryMix:
                    _output.SetValue( filter.dryMix );
                    break;
                case Property.WetMix:
                    _output.SetValue( filter.wetMix );
                    break;
            }
        }

        #endregion
    }
}
