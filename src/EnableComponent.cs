/*
 * Enables one Component resolved through its Variable, choosing how by its runtime type. Its
 * static Execute is also called for each entry by EnableComponentsInList.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Enables the specified Component.")]
    [Help("es", "Habilita el componente especificado.")]
    [AddComponentMenu("")]
    public sealed class EnableComponent : Action
    {
        [SerializeField] private Component _component;
        [SerializeField] private Variable  _componentVar;

        protected override void OnExecute()
        {
            Execute(_componentVar.GetComponent<Component>(_component));
        }

        public static void Execute(Component component)
        {
            if (component == null)
            {
                return;
            }

            // A Block is also a Behaviour, so it is tested first so that SetEnabled runs instead
            // of the plain flag. Each branch returns, so only one is applied.
            var block = component as Block;
            if (block != null)
            {
                block.SetEnabled(true);
                return;
            }

            var behaviour = component as Behaviour;
            if (behaviour != null)
            {
                behaviour.enabled = true;
                return;
            }

            var collider = component as Collider;
            if (collider != null)
            {
                collider.enabled = true;
                return;
            }

            // Renderer and Cloth are not Behaviours, so each needs its own test to reach its
            // enabled flag.
            var renderer = component as Renderer;
            if (renderer != null)
            {
                renderer.enabled = true;
                return;
            }

            // Components of any type not tested here, such as a Transform, are left unchanged.
            var cloth = component as Cloth;
            if (cloth != null)
            {
                cloth.enabled = true;
                return;
            }
        }
    }
}
