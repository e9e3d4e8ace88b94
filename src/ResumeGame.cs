/*
 * Resumes the game through Game.Resume, first logging a localized warning when Game.paused is
 * false.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Resumes the game if it was paused.")]
    [Help("es", "Reanuda el juego si estaba en pausa.")]
    public sealed class ResumeGame : Action
    {
        /// <summary>
        /// Built once and shared by every instance; it holds the English and Spanish warning text.
        /// </summary>
        private static LocalizedString nonPaused = LocalizedString.Create()
            .Add("en", "Ignoring 'Resume Game' action: Game is not paused.")
            .Add("es", "Ignorando acción 'Resume Game': El juego no está en pausa.");

        protected override void OnExecute()
        {
            // The warning does not stop execution: Game.Resume still runs when the game is not
            // paused.
            if (!Game.paused)
            {
                Log.Warning(ResumeGame.nonPaused, this.gameObject);
            }

            Game.Resume();
        }

        #region IDelegate implementation

        protected override void OnDelegate()
        {
            this.Skip();
        }

        #endregion
    }
}
