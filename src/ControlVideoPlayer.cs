/*
 * Sends one VideoPlayer command, chosen in the inspector, to a player resolved through _playerVar.
 * The commands are prepare, play, pause, stop and step forward one frame.
 */
using UnityEngine;
using UnityEngine.Video;

namespace GameFlow
{
	[Help("en", "Controls the specified VideoPlayer component.")]
	[Help("es", "Controla el componente VideoPlayer especificado.")]
	[AddComponentMenu("")]
	public sealed class ControlVideoPlayer: GameFlow.Action
	{
		[SerializeField] private VideoPlayer _player;
		[SerializeField] private Variable _playerVar;
		[SerializeField] private Action _action = Action.Play;


		public ControlVideoPlayer():base() {}


		protected override void	OnExecute()
		{
			VideoPlayer player = _playerVar.GetComponent<VideoPlayer>(_player);
			if(player == null) return;

			switch(_action)
			{
				case Action.Prepare:
				// Prepare loads the video ahead of playback so that a later Play avoids that
				// delay.
				player.Prepare();
				break;

				case Action.Play:
				player.Play();
				break;

				case Action.Pause:
				player.Pause();
				break;

				case Action.Stop:
				player.Stop();
				break;

				case Action.StepForward:
				player.StepForward();
				break;
			}
		}


		protected override void OnDelegate()
		{
			Skip();
		}


		/// <summary>
		/// Values are saved by their numeric position, so reordering the entries changes what
		/// existing actions do.
		/// </summary>
		public enum Action
		{
			Prepare,
			Play,
			Pause,
			Stop,
			StepForward
		}
	}
}
