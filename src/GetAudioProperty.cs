/*
 * Reads global audio state from AudioController.instance into _output: the overall, music or
 * effects mute setting, or the volume. It needs no component, so it has no source fields and no
 * OnReset. OnExecute first checks that _output exists and then switches on _property, while
 * OnDelegate calls Skip instead.
 */
using UnityEngine;

namespace GameFlow {
    [Help("en", "Gets a general property of the audio system.")]
    [Help("es", "Lee una propiedad general del sistema de audio.")]
    [AddComponentMenu("")]
    public sealed class GetAudioProperty : Function {

        public enum Property {
            Mute,
            MusicMute,
            FxMute,
            Volume
        }

        [SerializeField] private Property _property;

        #region Execution

        protected override void OnExecute() {
            // Without an output variable there is nowhere to write, so execution stops before
            // AudioController.instance is read.
            if ( _output == null )
                return;

            switch ( _property ) {
                case Property.Mute:
                    _output.SetValue( AudioController.instance.mute );
                    break;
                case Property.MusicMute:
                    _output.SetValue( AudioController.instance.musicMute );
                    break;
                case Property.FxMute:
                    _output.SetValue( AudioController.instance.fxMute );
                    break;
                case Property.Volume:
                    _output.SetValue( AudioController.instance.volume );
                    break;
            }
        }

        /// <summary>
        /// Delegated execution reads nothing and only calls Skip.
        /// </summary>
        protected override void OnDelegate() {
            Skip();
        }

        #endregion
    }
}
