/*
 * Rotates a target Transform around a pivot's position over the duration of a TimeAction. The
 * total angle is angle × multiplier about the chosen axis. OnSetup resolves the transforms and
 * fixes the total angle and axis once, so changes to the inputs during the run are not seen. Each
 * OnExecute applies only the difference between the angle for the current progress and the angle
 * already applied.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Rotates the target Transform around the specified pivot.")]
    [Help("es", "Rotat el Transform especificado alrededor de un pivote.")]
    [AddComponentMenu("")]
    public sealed class Orbit : TimeAction
    {
        [SerializeField]
        private Transform _target;

        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private Transform _pivot;

        [SerializeField]
        private Variable _pivotVar;

        [SerializeField]
        private Axis _axis = Axis.Y;

        [SerializeField]
        private Variable _axisVar;

        [SerializeField]
        private float _angle = 360;

        [SerializeField]
        private Variable _angleVar;

        [SerializeField]
        private float _multiplier = 1;

        [SerializeField]
        private Variable _multiplierVar;

        private Transform _targetTransform;
        private Transform _pivotTransform;
        /// <summary>
        /// Total rotation in degrees for the whole run, fixed at setup.
        /// </summary>
        private float _toAngle;
        private Vector3 _axisDirection;
		/// <summary>
		/// Angle already applied; it is reset to 0 at setup so every run starts from no rotation.
		/// </summary>
		private float _lastAngle;

        public Transform target { get { return _targetVar.GetComponent<Transform>(_target); } }
        public Transform pivot { get { return _pivotVar.GetComponent<Transform>(_pivot); } }
        public Axis axis { get { return (Axis)_axisVar.GetValue(_axis); } }
        /// <summary>
        /// The axis direction is taken with a null transform argument to GetAxisDirection.
        /// </summary>
        public Vector3 axisDirection { get { return TransformUtils.GetAxisDirection(axis, null); } }
        public float angle { get { return _angleVar.GetValue(_angle); } }
        public float multiplier { get { return _multiplierVar.GetValue(_multiplier); } }

        protected override void OnReset()
        {
            // When the component is reset, the target defaults to this GameObject's own Transform.
            _target = gameObject.GetComponent<Transform>();
        }

        protected override void OnSetup()
        {
            _targetTransform = target;
            _pivotTransform = pivot;
            // Without both a target and a pivot the action finishes immediately.
            if (_targetTransform == null || _pivotTransform == null)
            {
                Finish();
                return;
            }

            // For example, angle 360 with multiplier 0.5 gives 180 degrees over the full run.
            _toAngle = angle * multiplier;
            _axisDirection = axisDirection;
            _lastAngle = 0;
        }

        protected override void OnExecute()
        {
            if (_targetTransform == null || _pivotTransform == null)
            {
                return;
            }

            // With _toAngle 360, progress going from 0.25 to 0.5 gives angles of 90 then 180. The
            // second call rotates by 180 − 90 = 90 degrees.
            float angle = _toAngle * elapsedUnit;
			float tweenedAngle = angle - _lastAngle;
            _targetTransform.RotateAround(_pivotTransform.position, _axisDirection, tweenedAngle);
			_lastAngle = angle;
        }

        /// <summary>
        /// When delegated, the orbit is skipped rather than run.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
