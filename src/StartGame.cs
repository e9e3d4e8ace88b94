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
		/// Game.Start runs even when the game has already started; the warning only reports it.
		/// </summary>
		protected override void OnExecute()
		{
			if (Game.started) {
				Log.Warning(alreadyStarted, gameObject);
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
