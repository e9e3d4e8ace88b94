using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Gets a GameObject's transform.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Gets the Transform component of the specified GameObject.")]
    [Help("es", "Obtiene el componente Transform del GameObject especificado.")]
    public sealed class GetTransform : Function
    {
        /// <summary>
        /// GameObject to get the transform from.
        /// </summary>
        [SerializeField]
        private GameObject _target = null;

        /// <summary>
        /// Target.
        /// </summary>
        [SerializeField]
        private Variable _targetVar = null;

        /// <summary>
        /// Transform of the GameObject.
        /// </summary>
        private Transform _transform = null;

        #region Function implementation
        /// <summary>
        /// Load this instance.
        /// </summary>
        protected override void OnLoad()
        {
            // Cache the Transform of the target if one is set and no variable is linked.
            if (_target != null && _targetVar == null)
            {
                // The cached Transform is taken only at load and only from _target, so later
                // changes to _target are not picked up.
                _transform = _target.GetComponent<Transform>();
            }
        }

        /// <summary>
        /// Gets the transform value.
        /// </summary>
        protected override void OnExecute()
        {
            // Nothing is written when there is no output.
            if (_output == null)
                return;

            if (_transform != null)
            {
                _output.SetValue(_transform);
            }
            else
            {
                // Reached without a cached Transform, as when a variable is linked; a value that is
                // not a GameObject leaves the output unchanged.
                var target = _targetVar.GetValue(_target) as GameObject;
                if (target != null)
                {
                    _output.SetValue(target.GetComponent<Transform>());
                }
            }
        }
        #endregion
    }
}
