/*
 * Changes one global audio setting on the object exposed by AudioController.instance: the overall
 * mute, the music mute, the effects mute or the volume. Unlike the component-property actions,
 * there is no target lookup or null check. _property picks the setting, and the matching
 * serialized field is passed through _valueVar.GetValue before it is assigned.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a general property of the audio system.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a general property of the audio system.")]
    [Help("es", "Modifica una propiedad general del sistema de audio.")]
    public sealed class SetAudioProperty : Action
    {
        /// <summary>
        /// The selection is saved as the member's integer, so new members belong at the end;
        /// reordering would change what existing actions set.
        /// </summary>
        public enum Property
        {
            Mute,
            MusicMute,
            FxMute,
            Volume
        }

        [SerializeField]
        private Property _property;

        [SerializeField]
        private bool _mute;

        [SerializeField]
        private bool _musicMute;

        [SerializeField]
        private bool _fxMute;

        [SerializeField]
        private float _volume;

        [SerializeField]
        private Variable _valueVar;

        protected override void OnExecute()
        {
            switch (_property)
            {
                case Property.Mute:
                    AudioController.instance.mute = _valueVar.GetValue(_mute);
                    break;

                case Property.MusicMute:
                    AudioController.instance.musicMute = _valueVar.GetValue(_musicMute);
                    break;

                case Property.FxMute:
                    AudioController.instance.fxMute = _valueVar.GetValue(_fxMute);
                    break;

                case Property.Volume:
                    AudioController.instance.volume = _valueVar.GetValue(_volume);
                    break;
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
