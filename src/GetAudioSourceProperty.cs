/*
 * Reads one of many AudioSource properties into the inherited _output. The property is chosen by
 * _property, which defaults to Mute. OnReset sets _source to the AudioSource on the same
 * GameObject. OnExecute looks the source up through _sourceVar and _source, returns when it is
 * null, and otherwise switches on _property. The values written include bools, floats, ints,
 * enums, and the AudioClip reference itself.
 */
using UnityEngine;

namespace GameFlow {
    [Help("en", "Gets a property of the specified AudioSource component.")]
    [Help("es", "Lee una propiedad del componente AudioSource especificado.")]
    [AddComponentMenu("")]
    public sealed class GetAudioSourceProperty : Function {

        /// <summary>
        /// Members are alphabetical and are stored by integer position, so inserting one in the
        /// middle would shift the meaning of every saved _property after it.
        /// </summary>
        public enum Property {
            BypassEffects,
            BypassListenerEffects,
            BypassReverbZones,
            Clip,
            DopplerLevel,
            IgnoreListenerPause,
            IgnoreListenerVolume,
            IsPlaying,
            Loop,
            MaxDistance,
            MinDistance,
            Mute,
            PanStereo,
            Pitch,
            PlayOnAwake,
            Priority,
            ReverbZoneMix,
            RolloffMode,
            SpatialBlend,
            Spatialize,
            Spread,
            Time,
            TimeSamples,
            VelocityUpdateMode,
            Volume
        }

        /// <summary>
        /// Filled by OnReset from this GameObject, so a function added next to an AudioSource
        /// targets it without manual setup.
        /// </summary>
        [SerializeField] private AudioSource _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// New instances start on Mute rather than on the first enum member, BypassEffects.
        /// </summary>
        [SerializeField] private Property _property = Property.Mute;

        #region Setup & Teardown

        protected override void OnReset() {
            _source = gameObject.GetComponent<AudioSource>();
        }

        #endregion

        #region Execution

        protected override void OnExecute() {
            // The local is named src because it holds the resolved AudioSource, which may come
            // from _sourceVar rather than from the _source field.
            AudioSource src = _sourceVar.GetComponent( _source );
            // If no AudioSource is found, execution returns before any read.
            if ( src == null )
                return;

            switch ( _property ) {
                case Property.BypassEffects:
                    _output.SetValue( src.bypassEffects );
                    break;
                case Property.BypassListenerEffects:
                    _output.SetValue( src.bypassListenerEffects );
                    break;
                case Property.BypassReverbZones:
                    _output.SetValue( src.bypassReverbZones );
                    break;
                case Property.Clip:
                    // clip is an AudioClip reference and may be null when nothing is assigned.
                    _output.SetValue( src.clip );
                    break;
                case Property.DopplerLevel:
                    _output.SetValue( src.dopplerLevel );
                    break;
                case Property.IgnoreListenerPause:
                    _output.SetValue( src.ignoreListenerPause );
                    break;
                case Property.IgnoreListenerVolume:
                    _output.SetValue( src.ignoreListenerVolume );
                    break;
                case Property.IsPlaying:
                    // isPlaying reflects runtime playback state, so its value depends on when the
                    // function executes, not only on configured settings.
                    _output.SetValue( src.isPlaying );
                    break;
                case Property.Loop:
                    _output.SetValue( src.loop );
                    break;
                case Property.MaxDistance:
                    _output.SetValue( src.maxDistance );
                    break;
                case Property.MinDistance:
                    _output.SetValue( src.minDistance );
                    break;
                case Property.Mute:
                    _output.SetValue( src.mute );
                    break;
                case Property.PanStereo:
                    break;
                case Property.Pitch:
                    _output.SetValue( src.pitch );
                    break;
                case Property.PlayOnAwake:
                    _output.SetValue( src.playOnAwake );
                    break;
                case Property.Priority:
                    // priority is an int, from 0 (highest) to 256 (lowest), not a float like the
                    // neighbouring settings.
                    _output.SetValue( src.priority );
                    break;
                case Property.ReverbZoneMix:
                    break;
                case Property.RolloffMode:
                    // rolloffMode and velocityUpdateMode are enums, so the output receives an
                    // AudioRolloffMode or AudioVelocityUpdateMode value.
                    _output.SetValue( src.rolloffMode );
                    break;
                case Property.SpatialBlend:
                    break;
                case Property.Spatialize:
                    break;
                case Property.Spread:
                    _output.SetValue( src.spread );
                    break;
                case Property.Time:
                    // time is the playback position in seconds, while timeSamples is the same
                    // position in samples. For a 44100 Hz clip, a time of 0.5 corresponds to a
                    // timeSamples of 22050.
                    _output.SetValue( src.time );
                    break;
                case Property.TimeSamples:
                    _output.SetValue( src.timeSamples );
                    break;
                case Property.VelocityUpdateMode:
                    _output.SetValue( src.velocityUpdateMode );
                    break;
                case Property.Volume:
                    _output.SetValue( src.volume );
                    break;
            }
        }

        #endregion
    }
}
