/*
 * Turns a 2D object about the Z axis over time so that a chosen local axis (up, left, right or
 * down) points at a position, at another Transform, or along a direction from itself. OnSetup
 * resolves the rotated object and the look point, records the starting position and Z angle, and
 * sets the duration from the mode. OnExecute finds the look point again each frame, turns it into
 * a Z angle through GetAngle, and lerps the angle from the stored start. The static Execute
 * overloads snap the chosen axis onto a target in one call. A missing rotated object or Transform
 * look target finishes the action.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Sets the rotation of the specified object so it looks at the given target.")]
    [Help("es", "Ajusta la rotacion del objeto especificado para que mire hacia un objetivo dado.")]
    [AddComponentMenu("")]
    public sealed class LookAt2D : TimeAction
    {
        public enum EulerAxis
        {
            Z,
            X
        }

        public enum ForwardDirection
        {
            Up,
            Left,
            Right,
            Down
        }

        public enum Mode
        {
            Instant,
            Duration,
            Velocity
        }

        public enum TargetType
        {
            [DisplayAs("Look Position")] Position,
            [DisplayAs("Look Target")] Transform,
            [DisplayAs("Look Direction")] Direction
        }

        /// <summary>
        /// Degrees added to the Atan2 angle, indexed in ForwardDirection order (Up, Left, Right,
        /// Down), so that the chosen local axis faces the target instead of the X axis.
        /// </summary>
        private static float[] _angleOffsets = new float[4] { 270f, 180f, 0f, 90f };

        public Transform target => VariableExt.GetComponent(_targetVar, _target);
        public EasingType easingType { get => _easingType; set => _easingType = value; }
        public AnimationCurve easingCurve => VariableExt.GetValue(_easingCurveVar, _easingCurve);

        /// <summary>
        /// The resulting enum value is used as the index into _angleOffsets.
        /// </summary>
        public ForwardDirection forwardDirection => (ForwardDirection)VariableExt.GetValue(_forwardDirectionVar, _forwardDirection);

        [SerializeField]
        private Transform _target;
        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private TargetType _lookTargetType = TargetType.Transform;

        [SerializeField]
        private Transform _lookTarget;
        [SerializeField]
        private Vector2 _lookTargetPosition;
        [SerializeField]
        private Vector2 _lookTargetDirection;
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
        private ForwardDirection _forwardDirection;
        [SerializeField]
        private Variable _forwardDirectionVar;

        [SerializeField]
        private Variable _speedVar;

        /// <summary>
        /// Rotated object resolved in OnSetup; OnExecute finishes the action when it is null.
        /// </summary>
        private Transform _targetTransform;

        /// <summary>
        /// XY position at setup, read only to work out the Velocity duration.
        /// </summary>
        private Vector2 _startPosition;
        /// <summary>
        /// Z Euler angle at setup; every frame lerps from this value.
        /// </summary>
        private float _startAngle;

        private Transform _lookTransform;
        private Vector2 _lookPosition;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Transform>();
            _easingCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        }

        protected override void OnSetup()
        {
            _targetTransform = VariableExt.GetComponent(_targetVar, _target);
            if (_targetTransform == null)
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
                    // The look target's position converts to Vector2, which drops its Z.
                    _lookPosition = _lookTransform.position;
                    break;

                case TargetType.Direction:
                    var direction = VariableExt.GetValue(_lookTargetVar, _lookTargetDirection);
                    // Direction mode: the look point is the object's XY position plus the
                    // direction.
                    _lookPosition = (Vector2)_targetTransform.position + direction;
                    break;
            }

            _startPosition = _targetTransform.position;
            _startAngle = _targetTransform.eulerAngles.z;

            // Velocity duration is the remaining turn divided by the speed. For example, a turn
            // from 0 to 270 (90 degrees the short way) at 90 deg/sec gives 1 second.
            if (_mode == Mode.Velocity)
            {
                float angle = GetAngle(_startPosition, _lookPosition);
                duration = Mathf.Abs(Mathf.DeltaAngle(_startAngle, angle)) / VariableExt.GetValue(_speedVar, _speed);
            }

            // Instant turns the whole way in the frame it runs.
            if (_mode == Mode.Instant)
            {
                duration = 0;
            }
        }

        /// <summary>
        /// Returns the Z angle that lines the chosen forward axis up with the vector from start to
        /// look point. Target straight above: Atan2 gives 90. With Up, the 270 offset gives 360,
        /// the same as 0, so the object stays unrotated. With Right, the 0 offset gives 90, turning
        /// X upward.
        /// </summary>
        private float GetAngle(Vector2 startPosition, Vector2 lookPosition)
        {
            var lookDirection = lookPosition - startPosition;
            return Mathf.Atan2(lookDirection.y, lookDirection.x) * Mathf.Rad2Deg + _angleOffsets[(int)forwardDirection];
        }

        protected override void OnExecute()
        {
            if (_targetTransform == null)
            {
                Finish();
                return;
            }

            var curve = easingCurve;
            // XY position for this frame; Z plays no part.
            var origin = (Vector2)_targetTransform.position;

            // The look point is found again every frame, so a moving target or a changed Variable
            // is followed during the turn.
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
                    var direction = VariableExt.GetValue(_lookTargetVar, _lookTargetDirection);
                    _lookPosition = (Vector2)_targetTransform.position + direction;
                    break;
            }

            // Skipped when the look point is at the object's XY position, where there is no
            // direction to aim along.
            if (origin != _lookPosition)
            {
                float angle = GetAngle(origin, _lookPosition);
                // LerpAngle takes the shorter way round, so going from 350 to 10 degrees passes
                // through 0, not 180. The result is a pure Z rotation, which replaces any X or Y
                // tilt.
                var delta = MathUtils.EaseDelta(elapsedUnit, easingType, curve);
                // Interpolates from the rotation around Z at setup.
                _targetTransform.rotation = Quaternion.AngleAxis(Mathf.LerpAngle(_startAngle, angle, delta), Vector3.forward);
            }
        }

        /// <summary>
        /// One-shot snap. It returns for a null target or a look point equal to the target's XY
        /// position. Otherwise it assigns the difference to target.up or target.right, reversed for
        /// Left and Down so that the opposite axis faces the point.
        /// </summary>
        public static void Execute(Transform target, Vector2 lookPosition, ForwardDirection forwardDirection)
        {
            if (target == null || (Vector2)target.position == lookPosition)
            {
                return;
            }

            switch (forwardDirection)
            {
                case ForwardDirection.Up:
                    target.up = lookPosition - (Vector2)target.position;
                    break;

                case ForwardDirection.Left:
                    target.right = (Vector2)target.position - lookPosition;
                    break;

                case ForwardDirection.Right:
                    target.right = lookPosition - (Vector2)target.position;
                    break;

                case ForwardDirection.Down:
                    target.up = (Vector2)target.position - lookPosition;
                    break;
            }
        }

        /// <summary>
        /// Makes the same checks on both objects' XY positions, then delegates to the position
        /// overload.
        /// </summary>
        public static void Execute(Transform target, Transform lookTarget, ForwardDirection forwardDirection)
        {
            if (target == null || lookTarget == null || (Vector2)target.position == (Vector2)lookTarget.position)
            {
                return;
            }

            Execute(target, (Vector2)lookTarget.position, forwardDirection);
        }
    }
}
