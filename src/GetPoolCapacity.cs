/*
 * Writes a Pool's capacity to the output variable. OnExecute resolves the pool from _poolVar with
 * _pool as the fallback; OnReset seeds _pool from this GameObject. The pool is then passed to the
 * static ExecuteWith, which other code can call directly and which does nothing if either argument
 * is null.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets the maximum number of objects in the specified Pool component.")]
    [Help("es", "Devuelve el número máximo de objetos en el Pool especificado.")]
    public sealed class GetPoolCapacity : Function
    {
        [SerializeField] private Pool _pool;
        [SerializeField] private Variable _poolVar;

        protected override void OnReset()
        {
            _pool = GetComponent<Pool>();
        }

        protected override void OnExecute()
        {
            ExecuteWith(_poolVar.GetValue(_pool) as Pool, _output);
        }

        public static void ExecuteWith(Pool pool, Variable output)
        {
            if (pool == null || output == null)
            {
                return;
            }
            output.SetValue(pool.capacity);
        }
    }
}
