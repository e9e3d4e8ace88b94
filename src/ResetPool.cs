/*
 * Releases every object in a Pool, taken from a variable or a serialized reference.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Releases all the objects in the specified Pool.")]
    [Help("es", "Libera todos los objetos alojados en el Pool especificado.")]
    [AddComponentMenu("")]
    public sealed class ResetPool : Action
    {
        [SerializeField]
        private Pool     _pool;

        [SerializeField]
        private Variable _poolVar;

        protected override void OnExecute()
        {
            // A bound variable whose value is not a Pool gives null, and nothing happens.
            Pool pool = _poolVar.GetValue(_pool) as Pool;
            if (pool != null)
            {
                pool.ReleaseAll();
            }
        }

        /// <summary>
        /// When delegated, the action is skipped.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
