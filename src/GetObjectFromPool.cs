/*
 * Asks a Pool for a free object and stores whatever it returns in the output variable. The pool
 * comes from _poolVar with _pool as the fallback argument. The activate flag comes from
 * _activateVar with _activate, default true, as the fallback. OnReset seeds _pool from the same
 * GameObject.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Requests a free object to the specified Pool.")]
    [Help("es", "Pide un objeto que no esté en uso al Pool especificado.")]
    public sealed class GetObjectFromPool : Function
    {
        [SerializeField]
        private Pool _pool;
        [SerializeField]
        private Variable _poolVar;
        [SerializeField]
        private Variable _activateVar;
        [SerializeField]
        private bool _activate = true;

        protected override void OnReset()
        {
            _pool = GetComponent<Pool>();
        }

        protected override void OnExecute()
        {
            GameObject free = Execute(_poolVar.GetValue(_pool) as Pool, _activateVar.GetValue(_activate));
            _output.SetValue(free);
        }

        public static GameObject Execute(Pool pool, bool activate)
        {
            // A null pool, or a resolved value that is not a Pool, yields null, which OnExecute
            // then writes to the output.
            if (pool == null)
            {
                return null;
            }
            return pool.GetObject(activate);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
