/*
 * Plays the sound of a given AudioSource through the shared AudioController with a chosen volume
 * and loop flag. The source and volume can be overridden by a Variable.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Plays the sound at the specified AudioSource.")]
    [Help("es", "Reproduce el sonido ubicado en el AudioSource especificado.")]
    [AddComponentMenu("")]
    public sealed class PlaySoundAtSource : Action
    {
        [SerializeField]
        private AudioSource _audioSource = null;

        [SerializeField]
        private Variable    _audioSourceVar;

        [SerializeField]
        private float       _volume = 1.0f;

        [SerializeField]
        private Variable    _volumeVar;
        
        [SerializeField]
        private bool        _loop = false;
        
        protected override void OnExecute()
        {
            // A bound variable whose value is not an AudioSource results in null being passed on.
            AudioController.instance.PlayFXAtSource(_audioSourceVar.GetValue(_audioSource) as AudioSource, _volumeVar.GetValue(_volume), _loop);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
