/*
 * Pauses the game through Game.Pause, logging a localized warning when the game is already paused.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Pauses the game.")]
    [Help("es", "Pone el juego en pausa.")]
    [AddComponentMenu("")]
    public sealed class PauseGame : Action
    {
        protected override void OnExecute()
        {
            // The warning does not stop the call: Game.Pause is still invoked when already paused.
            if (Game.paused) Log.Warning(alreadyPaused);
            Game.Pause();
        }

        protected override void OnDelegate()
        {
            Skip();
        }

        /// <summary>
        /// Warning text in English and Spanish.
        /// </summary>
        private static LocalizedString  alreadyPaused = LocalizedString.Create()
                                                                        .Add("en", "Ignoring 'Game Pause' action: Game already paused.")
                                                                        .Add("es", "Ignorando acción 'Game Pause': El juego ya está en pausa.");
    }
}
