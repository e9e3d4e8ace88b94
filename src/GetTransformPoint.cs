using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Transforms the specified point from local space of the given transform to world space.
    /// </summary>
    /// <remarks>
    /// If <see name="inverse"/> is set to true then the point is transformed from world space
    /// to local space of the given transform.
    /// </remarks>
    /// <see cref="http://docs.unity3d.com/Documentation/ScriptReference/Transform.TransformPoint.html"/>
    /// <see cref="http://docs.unity3d.com/Documentation/ScriptReference/Transform.InverseTransformPoint.html"/>
    [AddComponentMenu("")]
    [Help("en", "Transforms the specified point from local space of the given Transform to world space.")]
    [Help("es", "Transforma el punto especificado del espacio local del Transform dado al espacio del mundo.")]
    public sealed class GetTransformPoint : Function
    {
        /// <summary>
        /// Transform to transform the point from.
        /// </summary>
        [SerializeField]
        private Transform _target = null;

        /// <summary>
        /// Transform Target.
        /// </summary>
        [SerializeField]
        private Variable _targetVar = null;

        /// <summary>
        /// Point to transform.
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
        /// Transforms the point.
        /// </summary>
        protected override void OnExecute()
        {
            if (_output == null)
                return;

            // A set _targetVar wins; _target is used when the variable gives no Transform.
            var target = _targetVar.GetComponent<Transform>(_target);
            if (target == null)
            {
                target = _target;
                if (target == null)
                    return;
            }

            var vector = _valueVar.GetValue(_vector3Value);
            // Select inverse operation if set
            if (_inverseVar.GetValue(_inverse))
            {
                // Undoes position, rotation and scale: for an unparented target at (10,0,0),
                // unrotated and scaled 2, world (12,0,0) maps to local (1,0,0).
                _output.SetValue(target.InverseTransformPoint(vector));
            }
            else
            {
                // Applies scale, rotation and position, so on that same target local (1,0,0)
                // becomes world (12,0,0). Unlike a direction, the result moves with the target.
                _output.SetValue(target.TransformPoint(vector));
            }
        }
        #endregion
    }
}
