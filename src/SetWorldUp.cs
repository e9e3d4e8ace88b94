using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Specifies the upward direction to use in actions like Look At.
    /// </summary>
    [Help("en", "Specifies the upward direction to use in actions like Look At.")]
    [Help("es", "Especifica la dirección 'arriba' a utilizar en acciones como Look At.")]
    [AddComponentMenu("")]
    public sealed class SetWorldUp : Action
    {
        [SerializeField] private Variable _upVar;
        /// <summary>
        /// Defaults to world Y up.
        /// </summary>
        [SerializeField] private Vector3 _up = Vector3.up;

        protected override void OnExecute()
        {
            // Changes global state read by other actions, such as Look At, until it is set again.
            World.up = _upVar.GetValue(_up);
        }
    }
}
