/*
 * Stops music through the AudioController singleton, passing a fade time read from _fadingVar with
 * the inline _fading value, which defaults to zero. Delegation only calls Skip.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Stops the music with optional volume fading.")]
	[Help("es","Detiene la música con fading de volumen opcional.")]
	public sealed class StopMusic: Action
	{
		[SerializeField] private float _fading = 0.0f;
		[SerializeField] private Variable _fadingVar;

		public StopMusic()
		{
		}

		protected override void OnExecute()
		{
			AudioController.instance.StopMusic(_fadingVar.GetValue(_fading));
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
