/*
 * Stores the parent of a target GameObject in the output. The target is read from _targetVar with
 * _target as the fallback, and OnReset seeds _target with this GameObject.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets the parent of the specified GameObject.")]
    [Help("es", "Obtiene el padre del GameObject especificado.")]
    public sealed class GetParent : Function
    {
        [SerializeField] private GameObject _target;
        [SerializeField] private Variable _targetVar;

        protected override void OnReset()
        {
            _target = gameObject;
        }

        protected override void OnExecute()
        {
            if (_output == null)
            {
                return;
            }
            GameObject go = _targetVar.GetValue(_target) as GameObject;
            // A target that is missing, or is not a GameObject, writes null rather than leaving
            // the output unchanged.
            _output.SetValue((go != null) ? go.GetParent() : null);
        }
    }
}
