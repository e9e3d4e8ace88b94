/*
 * Obsolete parameter action with no members of its own, hidden from the component menu.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Sets a property of the specified Parameter.")]
    [Help("es", "Modifica una propiedad del parámetro (Parameter) especificado.")]
    [AddComponentMenu("")]
    public sealed class SetParameterProperty : ParameterAction, IObsolete {}
}
