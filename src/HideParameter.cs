/*
 * Declares no members, so all of its behavior comes from ParameterAction.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Hides the specified Parameter.")]
    [Help("es", "Oculta el parámetro (Parameter) especificado.")]
    [AddComponentMenu("")]
    public sealed class HideParameter : ParameterAction
    {
    }
}
