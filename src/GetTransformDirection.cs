using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Transforms the specified direction from local space of the given transform to world space.
    /// </summary>
    /// <remarks>
    /// If <see name="inverse"/> is set to true then the direction is transformed from world space
    /// to local space of the given transform.
    /// </remarks>
    /// <see cref="http://docs.unity3d.com/Documentation/ScriptReference/Transform.TransformDirection.html"/>
    /// <see cref="http://docs.unity3d.com/Documentation/ScriptReference/Transform.InverseTransformDirection.html"/>
    [AddComponentMenu("")]
    [Help("en", "Transforms the specified direction from local space of the given Transform to world space.")]
    [Help("es", "Transforma la dirección especificada de espacio local del Transform dado al espacio del mundo.")]
    public sealed class GetTransformDirection : Function
    {
        /// <summary>
        /// Transform to transform the direction from.
        /// </summary>
        [SerializeField]
        private Transform _target = null;

        /// <summary>
        /// Transform Target.
        /// </summary>
        [SerializeField]
        private Variable _targetVar = null;

        /// <summary>
        /// Direction to transform.
        /// </summary>
        [SerializeField]
        private Vector3 _vector3Value = Vector3.zero;

        /// <summary>
        /// Vector3 value.
        /// </summary>
        [SerializeField]
        private Variable _valueVar = null;

        /// <summary>
        /// Indicates if the operation is inverse.
        /// </summary>
        [SerializeField]
        private bool _inverse = false;

        /// <summary>
        /// Inverse variable.
        /// </summary>
        [SerializeField]
        private Variable _inverseVar = null;

        #region Function implementation
        /// <summary>
        /// Defaults the target to this block's own Transform.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Transform>();
        }

        /// <summary>
        /// Transforms the direction.
        /// </summary>
        protected override void OnExecute()
        {
            if (_output == null)
                return;

            // _targetVar is read first; _target is used when no variable is set.
            var target = _targetVar.GetComponent<Transform>(_target);
            if (target == null)
                return;
            
            // The direction comes from _valueVar, with _vector3Value passed alongside.
            var vector = _valueVar.GetValue(_vector3Value);
            // Select inverse operation if set
            if (_inverseVar.GetValue(_inverse))
            {
                // Directions ignore position and scale: with the target rotated 90° about Y, world
                // (1,0,0) maps back to local (0,0,1).
                _output.SetValue(target.InverseTransformDirection(vector));
            }
            else
            {
                // Only rotation applies, so under a 90° Y rotation local (0,0,1) becomes world
                // (1,0,0), whatever the position or scale.
                _output.SetValue(target.TransformDirection(vector));
            }
        }
        #endregion
    }
}
