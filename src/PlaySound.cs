/*
 * Plays a one-shot sound effect through the shared AudioController with a chosen clip and volume.
 * Both can be overridden by a Variable.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Plays the specified sound as it was in front of the camera.")]
    [Help("es", "Reproduce el sonido especificado como si estuviese delante de la cámara.")]
    [AddComponentMenu("")]
    public sealed class PlaySound : Action
    {
        [SerializeField]
        private AudioClip   _audioClip = null;

        [SerializeField]
        private Variable    _audioClipVar;

        [SerializeField]
        private float       _volume = 1.0f;

        [SerializeField]
        private Variable    _volumeVar;
        
        protected override void OnExecute()
        {
            // The third argument is always false; the clip and volume come from the variables when
            // bound.
            AudioController.instance.PlayFX(_audioClipVar.GetValue(_audioClip) as AudioClip, _volumeVar.GetValue(_volume), false);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
