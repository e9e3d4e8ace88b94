/*
 * Copies one setting of an AudioReverbFilter, selected by _property, into the inherited _output.
 * OnReset sets _source to the reverb filter on the same GameObject. OnExecute looks the filter up
 * through _sourceVar and _source, returns if none is found, and otherwise switches on _property to
 * read the matching member. Most branches yield a float. The preset branch yields an enum value.
 */
using UnityEngine;

namespace GameFlow {
    [Help("en", "Gets a property of the specified AudioReverbFilter component.")]
    [Help("es", "Lee una propiedad del componente AudioReverbFilter especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAudioReverbFilterProperty : Function {

        /// <summary>
        /// The names follow AudioReverbFilter members, with HfReference and LfReference matching
        /// hfReference and lfReference. Unity serializes the chosen member by its integer position,
        /// so new entries belong at the end.
        /// </summary>
        public enum Property {
            DecayHFRatio,
            DecayTime,
            Density,
            Diffusion,
            DryLevel,
            HfReference,
            LfReference,
            ReflectionsDelay,
            ReflectionsLevel,
            ReverbDelay,
            ReverbLevel,
            ReverbPreset,
            Room,
            RoomHF,
            RoomLF,
            RoomRolloff
        }

        /// <summary>
        /// Fallback component reference that OnReset fills from this GameObject, or null when there
        /// is no such filter.
        /// </summary>
        [SerializeField] private AudioReverbFilter _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        #region Setup & Teardown

        protected override void OnReset() {
            _source = gameObject.GetComponent<AudioReverbFilter>();
        }

        #endregion

        #region Execution

        protected override void OnExecute() {
            // Execution stops here when neither source produced a filter, so _output keeps its
            // previous value.
            AudioReverbFilter filter = _sourceVar.GetComponent( _source );
            if ( filter == null )
                return;

            // Each case reads one filter member and writes it straight to _output with no
            // conversion or clamping.
            switch ( _property ) {
                case Property.DecayHFRatio:
                    _output.SetValue( filter.decayHFRatio );
                    break;
                case Property.DecayTime:
                    _output.SetValue( filter.decayTime );
                    break;
                case Property.Density:
                    _output.SetValue( filter.density );
                    break;
                case Property.Diffusion:
                    _output.SetValue( filter.diffusion );
                    break;
                case Property.DryLevel:
                    _output.SetValue( filter.dryLevel );
                    break;
                case Property.HfReference:
                    // hfReference and lfReference are the reference frequencies used with the
                    // high- and low-frequency room settings read further down.
                    _output.SetValue( filter.hfReference );
                    break;
                case Property.LfReference:
                    _output.SetValue( filter.lfReference );
                    break;
                case Property.ReflectionsDelay:
                    _output.SetValue( filter.reflectionsDelay );
                    break;
                case Property.ReflectionsLevel:
                    _output.SetValue( filter.reflectionsLevel );
                    break;
                case Property.ReverbDelay:
                    _output.SetValue( filter.reverbDelay );
                    break;
                case Property.ReverbLevel:
                    _output.SetValue( filter.reverbLevel );
                    break;
                case Property.ReverbPreset:
                    // reverbPreset is an AudioReverbPreset enum, so this branch writes an enum
                    // rather than a float.
                    _output.SetValue( filter.reverbPreset );
                    break;
                case Property.Room:
                    _output.SetValue( filter.room );
                    break;
                case Property.RoomHF:
                    _output.SetValue( filter.roomHF );
                    break;
                case Property.RoomLF:
                    _output.SetValue( filter.roomLF );
                    break;
                case Property.RoomRolloff:
                    break;
            }
        }

        #endregion
    }
}
