/*
 * Reads one float property of an AudioChorusFilter into _output. The filter is resolved through
 * _sourceVar with _source passed in. A missing filter writes nothing. _property chooses which
 * member is copied on each execution.
 */
using UnityEngine;

namespace GameFlow {
    /// Gets a property of the specified AudioChorusFilter component.
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified AudioChorusFilter component.")]
    [Help("es", "Lee una propiedad del componente AudioChorusFilter especificado.")]
    public sealed class GetAudioChorusFilterProperty: Function {
    
        // *** Exposed properties
    
        [SerializeField] private AudioChorusFilter _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// Chooses the switch case in OnExecute.
        /// </summary>
        [SerializeField] private Property _property;

        /// <summary>
        /// Saved as integers by Unity, so reordering changes which property saved components read.
        /// </summary>
        public enum Property {
            Delay,
            Depth,
            DryMix,
            Rate,
            WetMix1,
            WetMix2,
            WetMix3,
        }
    
        // *** Messages
    
        protected override void OnReset() {
            // Defaults the source to a chorus filter on this same GameObject.
            _source = gameObject.GetComponent<AudioChorusFilter>();
        }
    
        protected override void OnExecute() {
            // A null result leaves _output unchanged.
            var source = _sourceVar.GetComponent<AudioChorusFilter>(_source);
            if (source == null)
                return;

            // Every member read here is a float, so the same SetValue overload is used in each
            // case.
            switch (_property) {
                // Delay in milliseconds.
                case Property.Delay: _output.SetValue(source.delay); break;
                case Property.Depth: _output.SetValue(source.depth); break;
                case Property.DryMix: _output.SetValue(source.dryMix); break;
                case Property.Rate: _output.SetValue(source.rate); break;
                // The three wet mixes are separate taps and are read independently.
                case Property.WetMix1: _output.SetValue(source.wetMix1); break;
                case Property.WetMix2: _output.SetValue(source.wetMix2); break;
                case Property.WetMix3: _output.SetValue(source.wetMix3); break;
            }
        }
        
    }
}
