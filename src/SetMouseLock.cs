/*
 * Sets Cursor.lockState to a lock mode taken from the inspector or from _lockModeVar. The static
 * Execute performs the assignment, so it can be called without an action instance, and OnDelegate
 * calls Skip.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Changes the mouse cursor lock mode.")]
    [Help("es", "Cambia el modo de bloqueo del puntero del ratón.")]
    [AddComponentMenu("")]
    public sealed class SetMouseLock : Action
    {
        public enum CursorType
        {
            Texture = 0,
            Default = 1
        }

        [SerializeField]
        CursorLockMode _lockMode;

        [SerializeField]
        public Variable _lockModeVar;

        protected override void OnExecute()
        {
            // The Variable's result is cast back to CursorLockMode before it is assigned.
            Execute((CursorLockMode)_lockModeVar.GetValue(_lockMode));
        }

        public static void Execute(CursorLockMode lockMode)
        {
            Cursor.lockState = lockMode;
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
