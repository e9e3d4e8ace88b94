/*
 * Sets Cursor.visible to false when executed; when delegated, the action is skipped instead.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Hides the mouse cursor.")]
    [Help("es", "Oculta el puntero del ratón.")]
    [AddComponentMenu("")]
    public sealed class HideMouseCursor : Action
    {
        protected override void OnExecute()
        {
            Cursor.visible = false;
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
