/*
 * Action that enables a Behaviour resolved through its Variable; its static Execute is also called
 * by EnableBehavioursInList for each list entry.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Enables the specified Behaviour component.")]
    [Help("es", "Activa el componente de comportamiento (Behaviour) especificado.")]
    [AddComponentMenu("")]
    public sealed class EnableBehaviour : Action
    {
        [SerializeField] private Behaviour _target;
        [SerializeField] private Variable  _targetVar;

        protected override void OnExecute()
        {
            Execute(_targetVar.GetComponent<Behaviour>(_target));
        }

        public static void Execute(Behaviour behaviour)
        {
            // A Block is enabled through SetEnabled instead of the plain flag, and the early
            // return keeps the flag from also being set.
            var block = behaviour as Block;
            if (block != null)
            {
                block.SetEnabled(true);
                return;
            }

            if (behaviour != null)
            {
                behaviour.enabled = true;
            }
        }
    }
}
