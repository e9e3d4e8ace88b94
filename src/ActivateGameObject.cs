/*
 * Turns on a GameObject that is picked in the inspector or supplied through a Variable. The static
 * Execute does the work and can be called directly.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Activates the specified GameObject.")]
    [Help("es", "Activa el GameObject especificado.")]
    [AddComponentMenu("")]
    public sealed class ActivateGameObject : Action
    {
        [SerializeField] private GameObject _target = null;
        [SerializeField] private Variable _targetVar = null;

        protected override void OnExecute()
        {
            Execute(_targetVar.GetValue(_target) as GameObject);
        }

        public static void Execute(GameObject gameObject)
        {
            // A null value is ignored without an error. So is a value that is not a GameObject,
            // because the cast above turns it into null.
            if (gameObject == null)
            {
                return;
            }

            gameObject.SetActive(true);
        }
    }
}
