/*
 * Flips one mute flag on the AudioController singleton, chosen by _channel: master, music or
 * effects. Each flag is read and written back negated, so running the action twice restores the
 * original state, and the other channels are not touched.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Toggles audio mute on/off.")]
	[Help("es","Enmudece el audio si no estaba enmudecido, o deja de enmudecerlo si ya lo estaba.")]
	public sealed class ToggleAudioMute: Action
	{
		public enum Channel
		{
			Master,
			Music,
			FX
		}

		[SerializeField] private Channel _channel;

		public ToggleAudioMute()
		{
		}

		protected override void OnExecute()
		{
			switch (_channel) {
			case Channel.Master:
				AudioController.instance.mute = !AudioController.instance.mute;
				break;
			case Channel.Music:
				AudioController.instance.musicMute = !AudioController.instance.musicMute;
				break;
			case Channel.FX:
				AudioController.instance.fxMute = !AudioController.instance.fxMute;
				break;
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
