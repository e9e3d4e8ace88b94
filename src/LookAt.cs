/*
 * Turns a Transform over time so its forward axis points at a fixed position, at another
 * Transform, or along a direction from itself. OnSetup resolves the rotated object and the look
 * point, stores the starting rotation and sets the duration from the mode. OnExecute then finds
 * the look point again each frame and slerps from the stored start toward the current goal
 * rotation by the eased progress. The static Execute overloads snap a Transform in one call with
 * no timing. At setup and on every frame, the action finishes if the rotated object or a Transform
 * look target can't be resolved.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Sets the rotation of the specified object so it looks at the given target.")]
    [Help("es", "Ajusta la rotacion del objeto especificado para que mire hacia un objetivo dado.")]
    [AddComponentMenu("")]
    public sealed class LookAt : TimeAction
    {
        public enum TargetType
        {
            [DisplayAs("Look Position")] Position,
            [DisplayAs("Look Target")] Transform,
            [DisplayAs("Look Direction")] Direction
        }

        public enum Mode
        {
            Instant,
            Duration,
            Velocity
        }

        public Transform target => VariableExt.GetComponent(_targetVar, _target);
        public EasingType easingType { get => _easingType; set => _easingType = value; }
        public AnimationCurve easingCurve => VariableExt.GetValue(_easingCurveVar, _easingCurve);

        [SerializeField]
        private Transform _target;
        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private TargetType _lookTargetType = TargetType.Transform;

        [SerializeField]
        private Transform _lookTarget;
        [SerializeField]
        private Vector3 _lookTargetPosition;
        [SerializeField]
        private Vector3 _lookTargetDirection;
        [SerializeField]
        private Variable _lookTargetVar;

        [SerializeField]
        private Mode _mode = Mode.Duration;
        [SerializeField]
        private float _speed = 90f; // deg/sec

        [SerializeField]
        private EasingType _easingType;
        [SerializeField]
        private AnimationCurve _easingCurve;
        [SerializeField]
        private Variable _easingCurveVar;

        [SerializeField]
        private Variable _speedVar;

        /// <summary>
        /// Rotated object resolved in OnSetup; OnExecute finishes the action when it is null.
        /// </summary>
        private Transform _transform;

        /// <summary>
        /// Rotation at setup. Every frame interpolates from this value, not from the current
        /// rotation, so the easing spans the whole turn.
        /// </summary>
        private Quaternion _startRotation;

        private Transform _lookTransform;
        private Vector3 _lookPosition;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Transform>();
            _easingCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        }

        protected override void OnSetup()
        {
            _transform = VariableExt.GetComponent(_targetVar, _target);
            if (_transform == null)
            {
                Finish();
                return;
            }
            
            switch (_lookTargetType)
            {
                case TargetType.Position:
                    _lookPosition = VariableExt.GetValue(_lookTargetVar, _lookTargetPosition);
                    break;

                case TargetType.Transform:
                    _lookTransform = VariableExt.GetComponent(_lookTargetVar, _lookTarget);
                    if (_lookTransform == null)
                    {
                        Finish();
                        return;
                    }
                    _lookPosition = _lookTransform.position;
                    break;

                case TargetType.Direction:
                    // Direction mode: the look point is the object's position plus the direction,
                    // so a direction of (0,0,1) ends with the object facing world +Z.
                    _lookPosition = _transform.position + VariableExt.GetValue(_lookTargetVar, _lookTargetDirection);
                    break;
            }

            _startRotation = _transform.rotation;

            if (_mode == Mode.Velocity)
            {
                // The duration is the angle between the start and goal rotations divided by the
                // speed. For example, a 180 degree turn at the default 90 deg/sec takes 2 seconds.
                Quaternion endRotation = Quaternion.LookRotation(_lookPosition - _transform.position);
                float angleToRotate = Quaternion.Angle(_startRotation, endRotation);
                duration = angleToRotate / VariableExt.GetValue(_speedVar, _speed);
            }

            // Instant turns the whole way in the frame it runs.
            if (_mode == Mode.Instant)
            {
                duration = 0;
            }
        }

        protected override void OnExecute()
        {
             if (_transform == null)
             {
                 Finish();
                 return;
             }
             
            var curve = easingCurve;

            var origin = _transform.position;

            // The look point is found again every frame, so a moving Transform target or a changed
            // Variable is followed while the turn runs. In Direction mode the offset is added to
            // the current position.
            switch (_lookTargetType)
            {
                case TargetType.Position:
                    _lookPosition = VariableExt.GetValue(_lookTargetVar, _lookTargetPosition);
                    break;

                case TargetType.Transform:
                    _lookTransform = VariableExt.GetComponent(_lookTargetVar, _lookTarget);
                    if (_lookTransform == null)
                    {
                        Finish();
                        return;
                    }
                    _lookPosition = _lookTransform.position;
                    break;

                case TargetType.Direction:
                    _lookPosition = origin + VariableExt.GetValue(_lookTargetVar, _lookTargetDirection);
                    break;
            }

            // Skipped when the look point is at the object's position, because there is no
            // direction from the object to it.
            if (origin != _lookPosition)
            {
                var endRotation = Quaternion.LookRotation(_lookPosition - origin, World.up);
                // The eased progress sets how far along the slerp from the start rotation the
                // object sits; at a delta of 1 it fully faces the current look point.
                var delta = MathUtils.EaseDelta(elapsedUnit, easingType, curve);
                _transform.rotation = Quaternion.Slerp(_startRotation, endRotation, delta);
            }
        }

        /// <summary>
        /// One-shot snap that does nothing for a null transform or when the point equals its
        /// position. Otherwise it calls Transform.LookAt with the given up hint.
        /// </summary>
        public static void Execute(Transform transform, Vector3 position, Vector3 up)
        {
            if (transform != null)
            {
                if (transform.position != position)
                {
                    transform.LookAt(position, up);
                }
            }
        }

        /// <summary>
        /// Returns silently for a null look target; otherwise passes on that target's current
        /// position.
        /// </summary>
        public static void Execute(Transform transform, Transform lookTarget, Vector3 up)
        {
            if (lookTarget == null)
            {
                return;
            }

            Execute(transform, lookTarget.position, up);
        }
    }
}
