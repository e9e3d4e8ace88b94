/*
 * Action that sets enabled to true on a Collider resolved through its Variable; the static Execute
 * does the work and does nothing when the collider is null.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Enables the specified Collider component.")]
    [Help("es", "Habilita el componente Collider especificado.")]
    [AddComponentMenu("")]
    public sealed class EnableCollider : Action
    {
        [SerializeField] private Collider _target;
        [SerializeField] private Variable _targetVar;

        protected override void OnExecute()
        {
            Execute(_targetVar.GetComponent<Collider>(_target));
        }

        public static void Execute(Collider collider)
        {
            if (collider != null)
            {
                collider.enabled = true;
            }
        }
    }
}
