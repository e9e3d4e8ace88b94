/*
 * Pauses the Unity editor by delegating: OnExecute delegates only when running inside the editor.
 * OnDelegate delegates again in play mode and skips otherwise.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Pauses the Unity Editor.")]
    [Help("es", "Pone en pausa el editor de Unity.")]
    [AddComponentMenu("")]
    public sealed class PauseEditor : Action
    {
        protected override void OnExecute()
        {
            if (Application.isEditor) Delegate();
        }

        protected override void OnDelegate()
        {
            if (Application.isPlaying) Delegate();
            else Skip();
        }
    }
}
