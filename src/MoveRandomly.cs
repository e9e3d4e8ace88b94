/*
 * Moves a Transform over time to a random destination drawn once per setup from min and max.
 * OnSetup resolves the object, records its world or local start position and picks the
 * destination; OnExecute eases from the start toward it each frame. In World space the destination
 * is absolute, or added to the start when relative is set. In Self space it is an offset along the
 * object's own axes from its start. A missing object finishes the action at setup.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Moves the specified object to a random position.")]
    [Help("es", "Mueve el objeto especificado hasta una posición aleatoria.")]
    [AddComponentMenu("")]
    public sealed class MoveRandomly : TimeAction
    {
        public Transform target => VariableExt.GetComponent(_targetVar, _target);
        public Vector3 min => VariableExt.GetValue(_minVar, _min);
        public Vector3 max => VariableExt.GetValue(_maxVar, _max);
        public bool relative { get => _relative; set => _relative = value; }
        public Space space => _space;
        public EasingType easingType { get => _easingType; set => _easingType = value; }
        public AnimationCurve easingCurve => VariableExt.GetValue(_easingCurveVar, _easingCurve);

        [SerializeField]
        private Transform _target;
        [SerializeField]
        private Variable _targetVar;

        /// <summary>
        /// The defaults span a 10-unit cube centred on zero.
        /// </summary>
        [SerializeField]
        private Vector3 _min = new Vector3(-5, -5, -5);
        [SerializeField]
        private Vector3 _max = new Vector3(5, 5, 5);
        [SerializeField]
        private Variable _minVar;
        [SerializeField]
        private Variable _maxVar;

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
        /// Moved object, resolved once in OnSetup; OnExecute does nothing while it is null.
        /// </summary>
        private Transform _t1;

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
            // Drawn once here, so each setup picks a new destination while every frame of that run
            // follows the same one.
            var randomPosition = RandomUtils.GetRandomVector3(min, max);
            // Relative applies only in World space; in Self space the random vector is already a
            // local offset.
            if (space == Space.World && relative)
            {
                _endPosition = _t1.position + randomPosition;
            }
            else
            {
                _endPosition = randomPosition;
            }
        }

        protected override void OnExecute()
        {
            if (_t1 == null)
            {
                return;
            }

            switch (space)
            {
                case Space.World:
                    // Eases between the two stored world points, so moving the object by other
                    // means during the run is overwritten each frame.
                    _t1.position = MathUtils.Ease(_startPosition, _endPosition, elapsedUnit, easingType, easingCurve);
                    break;

                case Space.Self:
                    // Resets to the start, then converts the eased offset through the object's
                    // rotation and scale, so the offset follows the object's own axes.
                    _t1.localPosition = _startPosition;
                    _t1.position = _t1.TransformPoint(MathUtils.Ease(Vector3.zero, _endPosition, elapsedUnit, easingType, easingCurve));
                    break;
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
