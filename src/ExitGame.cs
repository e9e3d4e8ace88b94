/*
 * Action that quits the application in a built player. In the editor it delegates instead, because
 * Application.Quit has no effect there.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Quits the application.")]
    [Help("es", "Cierra la aplicacion.")]
    [AddComponentMenu("")]
    public sealed class ExitGame : Action
    {
        protected override void OnExecute()
        {
            if (!Application.isEditor)
            {
                Application.Quit();
            }
            else
            {
                Delegate();
            }
        }
        
        protected override void OnDelegate()
        {
            // When the editor is not in play mode, the delegated action is skipped.
            if (Application.isPlaying)
            {
                Delegate();
            }
            else
            {
                Skip();
            }
        }
    }
}
