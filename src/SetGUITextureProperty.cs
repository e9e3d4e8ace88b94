/*
 * Obsolete action with no members, hidden from the component menu.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class SetGUITextureProperty : Action, IObsolete
    {
    }
}
