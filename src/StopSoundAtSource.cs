/*
 * Stops the AudioSource resolved from _audioSourceVar with the inline _audioSource passed in. The
 * as-cast turns a value of any other type into null, which is then ignored, and delegation only
 * calls Skip.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Stops the playback of the sound at the specified AudioSource.")]
	[Help("es","Deja de reproducir el sonido asociado al AudioSource especificado.")]
	public sealed class StopSoundAtSource: Action
	{
		[SerializeField] private AudioSource _audioSource;
		[SerializeField] private Variable _audioSourceVar;

		public StopSoundAtSource()
		{
		}

		protected override void OnExecute()
		{
			AudioSource source = _audioSourceVar.GetValue(_audioSource) as AudioSource;
			if (source != null) {
				source.Stop();
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
