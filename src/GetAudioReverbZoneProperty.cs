/*
 * Reads a setting of an AudioReverbZone, picked by _property, into the inherited _output. OnReset
 * fills _source with the zone on the same GameObject. OnExecute looks the zone up through
 * _sourceVar and _source and returns if it is null. Otherwise it switches on _property to read one
 * zone member. The values are floats apart from the preset enum, and the distance pair describes
 * the zone's radii.
 */
using UnityEngine;

namespace GameFlow {
    [Help("en", "Gets a property of the specified AudioReverbZone component.")]
    [Help("es", "Lee una propiedad del componente AudioReverbZone especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAudioReverbZoneProperty : Function {

        /// <summary>
        /// The names mirror AudioReverbZone members. HFReference and LFReference keep the zone's
        /// own upper-case spelling, unlike the filter version. The enum's integer position is what
        /// gets serialized, so existing entries must keep their order.
        /// </summary>
        public enum Property {
            DecayHFRatio,
            DecayTime,
            Density,
            Diffusion,
            HFReference,
            LFReference,
            MaxDistance,
            MinDistance,
            Reflections,
            ReflectionsDelay,
            Reverb,
            ReverbDelay,
            ReverbPreset,
            Room,
            RoomHF,
            RoomLF,
            RoomRolloffFactor
        }

        /// <summary>
        /// OnReset sets this to the AudioReverbZone on this GameObject, or null if it has none.
        /// </summary>
        [SerializeField] private AudioReverbZone _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        #region Setup & Teardown

        protected override void OnReset() {
            _source = gameObject.GetComponent<AudioReverbZone>();
        }

        #endregion

        #region Execution

        protected override void OnExecute() {
            // The local is named zone because the target is a reverb zone, which is a different
            // component from the reverb filters.
            AudioReverbZone zone = _sourceVar.GetComponent( _source );
            // A null zone ends execution without writing _output.
            if ( zone == null )
                return;

            switch ( _property ) {
                case Property.DecayHFRatio:
                    _output.SetValue( zone.decayHFRatio );
                    break;
                case Property.DecayTime:
                    _output.SetValue( zone.decayTime );
                    break;
                case Property.Density:
                    _output.SetValue( zone.density );
                    break;
                case Property.Diffusion:
                    _output.SetValue( zone.diffusion );
                    break;
                case Property.HFReference:
                    // AudioReverbZone spells these two members HFReference and LFReference in
                    // capitals, unlike its other members.
                    _output.SetValue( zone.HFReference );
                    break;
                case Property.LFReference:
                    _output.SetValue( zone.LFReference );
                    break;
                case Property.MaxDistance:
                    // minDistance and maxDistance are the zone's inner and outer radii. For
                    // example, with 10 and 15, a listener within 10 units gets the full effect,
                    // and the effect fades out by 15 units.
                    _output.SetValue( zone.maxDistance );
                    break;
                case Property.MinDistance:
                    _output.SetValue( zone.minDistance );
                    break;
                case Property.Reflections:
                    _output.SetValue( zone.reflections );
                    break;
                case Property.ReflectionsDelay:
                    _output.SetValue( zone.reflectionsDelay );
                    break;
                case Property.Reverb:
                    _output.SetValue( zone.reverb );
                    break;
                case Property.ReverbDelay:
                    _output.SetValue( zone.reverbDelay );
                    break;
                case Property.ReverbPreset:
                    // reverbPreset is an AudioReverbPreset enum, so the output receives an enum
                    // value.
                    _output.SetValue( zone.reverbPreset );
                    break;
                case Property.Room:
                    _output.SetValue( zone.room );
                    break;
                case Property.RoomHF:
                    _output.SetValue( zone.roomHF );
                    break;
                case Property.RoomLF:
                    _output.SetValue( zone.roomLF );
                    break;
                case Property.RoomRolloffFactor:
                    break;
            }
        }

        #endregion
    }
}
