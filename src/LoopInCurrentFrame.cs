/*
 * Clears the shared Execution.loopInNextFrame flag, the same flag that LoopInNextFrame sets to
 * true.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Forces execution of the current looping action in the current update frame.")]
    [Help("es", "Fuerza la ejecución de la acción de bucle actual en el mismo fotograma de actualización.")]
    [AddComponentMenu("")]
    public sealed class LoopInCurrentFrame : Action
    {
        protected override void OnExecute()
        {
            Execution.loopInNextFrame = false;
        }
    }
}
