/*
 * Moves a Transform over time, either to a fixed point or toward another Transform, easing by the
 * elapsed progress. OnSetup resolves the moved object and the optional destination Transform,
 * records the start position in world or local space and computes the end point. OnExecute then
 * sets the position each frame from those stored values. In Self space the end value is an offset
 * along the object's own axes from its start; in World space it is an absolute point, unless
 * relative adds it to the start. A missing moved object finishes the action at setup.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Moves the specified object to match the given target position.")]
    [Help("es", "Mueve el objeto especificado hasta que alcance la posición indicada.")]
    [AddComponentMenu("")]
    public sealed class Move : TimeAction
    {
        public enum TargetType
        {
            Vector3,
            Transform
        }

        public Transform target => VariableExt.GetComponent(_targetVar, _target);
        public Transform toTarget => VariableExt.GetComponent(_toTargetVar, _toTarget);
        public bool relative { get => _relative; set => _relative = value; }
        public Space space => _space;
        public EasingType easingType { get => _easingType; set => _easingType = value; }
        public AnimationCurve easingCurve => VariableExt.GetValue(_easingCurveVar, _easingCurve);

        [SerializeField]
        private Transform _target;
        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private Transform _toTarget;
        [SerializeField]
        private Variable _toTargetVar;

        /// <summary>
        /// The default is Vector3, so the destination is a fixed point unless this is set to
        /// Transform.
        /// </summary>
        [SerializeField]
        private TargetType _positionTargetType = default;

        [SerializeField]
        private Vector3 _toPosition;
        [SerializeField]
        private Variable _toPositionVar;

        [SerializeField]
        private bool _relative;
        [SerializeField]
        private Space _space = Space.World;

        [SerializeField]
        private EasingType _easingType;
        [SerializeField]
        private AnimationCurve _easingCurve;
        [SerializeField]
        private Variable _easingCurveVar;

        /// <summary>
        /// Moved object, resolved once in OnSetup.
        /// </summary>
        private Transform _t1;
        /// <summary>
        /// Destination Transform. It may be null, in which case Transform mode leaves the object
        /// where it is.
        /// </summary>
        private Transform _t2;

        private Vector3 _startPosition;
        private Vector3 _endPosition;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Transform>();
            _easingCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        }

        protected override void OnSetup()
        {
            _t1 = target;
            if (_t1 == null)
            {
                Finish();
                return;
            }

            // Resolved even in Vector3 mode, where it is never read.
            _t2 = toTarget;

            SetupStartValues();
            SetupEndValues();
        }

        private void SetupStartValues()
        {
            switch (space)
            {
                case Space.World:
                    _startPosition = _t1.position;
                    break;

                case Space.Self:
                    _startPosition = _t1.localPosition;
                    break;
            }
        }

        private void SetupEndValues()
        {
            // Relative only applies in world space; in Self space the value is a local offset.
            if (space == Space.World && relative)
            {
                // Example: starting at world (1,0,0), relative, with a value of (0,2,0), the end
                // is (1,2,0).
                _endPosition = _t1.position +
                    VariableExt.GetValue(_toPositionVar, _toPosition);
            }
            else
            {
                _endPosition = VariableExt.GetValue(_toPositionVar, _toPosition);
            }
        }

        protected override void OnExecute()
        {
            if (_t1 == null)
            {
                return;
            }

            switch (_positionTargetType)
            {
                case TargetType.Vector3:
                    switch (space)
                    {
                        case Space.World:
                            _t1.position = MathUtils.Ease(_startPosition, _endPosition, elapsedUnit, easingType, easingCurve);
                            break;

                        // Resets to the stored local position and then converts an eased offset
                        // from the local frame.
                        case Space.Self:
                            _t1.localPosition = _startPosition;
                            // TransformPoint applies the object's rotation and scale, so an offset
                            // of (0,0,2) moves the object along its own forward axis, scaled.
                            _t1.position = _t1.TransformPoint(MathUtils.Ease(Vector3.zero, _endPosition, elapsedUnit, easingType, easingCurve));
                            break;
                    }
                    break;

                case TargetType.Transform:
                    if (_t2 != null)
                    {
                        // The destination is read each frame, so a moving target is followed; at a
                        // progress of 1 the object lands on the target's current position.
                        _t1.position = MathUtils.Ease(_startPosition, _t2.position, elapsedUnit, easingType, easingCurve);
                    }
                    break;
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
