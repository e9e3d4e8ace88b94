/*
 * Action that sets enabled to true on a Collider2D resolved through its Variable; the static
 * Execute does the work and does nothing when the collider is null.
 */
using UnityEngine;

using System;

namespace GameFlow
{
    [Help("en", "Enables the specified Collider2D component.")]
    [Help("es", "Habilita el componente Collider2D especificado.")]
    [AddComponentMenu("")]
    public sealed class EnableCollider2D : Action
    {
        [SerializeField] private Collider2D _target;
        [SerializeField] private Variable   _targetVar;

        protected override void OnExecute()
        {
            Execute(_targetVar.GetComponent<Collider2D>(_target));
        }

        public static void Execute(Collider2D collider)
        {
            if (collider != null)
            {
                collider.enabled = true;
            }
        }
    }
}
