using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Notifies the start of the game.")]
	[Help("es","Notifica el comienzo del juego.")]
	public sealed class StartGame: Action
	{
		private static LocalizedString alreadyStarted = LocalizedString.Create()
			.Add("en", "Ignoring Start Game action: Game already started.")
			.Add("es", "Ignorando acción Start Game: El juego ya está iniciado.");

		public StartGame()
		{
		}

		/// <summary>
		/// Game.Start is not run again when the game has already started; a warning is logged instead.
		/// </summary>
		protected override void OnExecute()
		{
			if (Game.started) {
				Log.Warning(alreadyStarted, gameObject);
				return;
			}
			Game.Start();
		}

		/// <summary>
		/// This action does nothing when it is delegated.
		/// </summary>
		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
