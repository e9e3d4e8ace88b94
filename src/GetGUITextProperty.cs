/*
 * Obsolete function with no members, hidden from the component menu.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class GetGUITextProperty : Function, IObsolete
    {
    }
}
