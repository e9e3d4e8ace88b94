/*
 * Sets the shared Execution.loopInNextFrame flag to true; LoopInCurrentFrame clears the same flag.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Forces execution of the current looping action in the next update frame.")]
    [Help("es", "Fuerza la ejecución de la acción de bucle actual en el siguiente fotograma de actualización.")]
    [AddComponentMenu("")]
    public sealed class LoopInNextFrame : Action
    {
        protected override void OnExecute()
        {
            Execution.loopInNextFrame = true;
        }
    }
}
