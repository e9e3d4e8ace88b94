/*
 * Obsolete function with no members, hidden from the component menu.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class GetParameter : Function, IObsolete {}
}
