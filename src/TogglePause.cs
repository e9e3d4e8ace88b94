/*
 * Hands the pause switch to the static Game.TogglePause on each run, and OnDelegate only calls
 * Skip.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Resumes the game if it was paused, otherwise pauses the game.")]
	[Help("es","Reanuda el juego si estaba en pausa, en caso contrario lo pone en pausa.")]
	public sealed class TogglePause: Action
	{
		public TogglePause()
		{
		}

		protected override void OnExecute()
		{
			Game.TogglePause();
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
