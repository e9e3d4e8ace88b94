/*
 * Asks the shared AudioController to play a music clip with a volume, a looping flag and a fade
 * time. The clip, volume and fade can each be overridden by a Variable.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Plays the specified music with optional volumen fading.")]
    [Help("es", "Reproduce la música especificada con fading de volumen opcional.")]
    [AddComponentMenu("")]
    public sealed class PlayMusic : Action
    {
        [SerializeField]
        private AudioClip   _audioClip = null;

        [SerializeField]
        private Variable    _audioClipVar;

        [SerializeField]
        private float       _volume = 1.0f;

        [SerializeField]
        private Variable    _volumeVar;
        
        /// <summary>
        /// Looping has no variable override and defaults to true.
        /// </summary>
        [SerializeField]
        private bool        _loop = true;
        
        [SerializeField]
        private float       _fading = 0.0f;

        [SerializeField]
        private Variable    _fadingVar;

        protected override void OnExecute()
        {
            // A variable value that is not an AudioClip is passed on as null; what happens then is
            // up to AudioController.
            AudioController.instance.PlayMusic(_audioClipVar.GetValue(_audioClip) as AudioClip, _volumeVar.GetValue(_volume), _loop, _fadingVar.GetValue(_fading));
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
