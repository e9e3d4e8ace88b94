/*
 * Rotates a Transform over the action's duration toward one randomly chosen rotation. OnSetup
 * captures the target and its start rotation, then draws a random Euler vector between min and max
 * to fix the end rotation. Each OnExecute slerps from that start to that end using the eased
 * elapsedUnit factor. OnSetup has to run first because the cached _t1, _startRotation and
 * _endRotation fields are what OnExecute reads.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Rotates the specified object randomly.")]
    [Help("es", "Rota el objeto especificado aleatoriamente.")]
    public sealed class RotateRandomly : TimeAction
    {
        [SerializeField] private Transform _target = null;
        [SerializeField] private Variable _targetVar = null;
        /// <summary>
        /// By default each axis ranges over almost a full turn in either direction.
        /// </summary>
        [SerializeField] private Vector3 _min = new Vector3(-359.99f, -359.99f, -359.99f);
        [SerializeField] private Vector3 _max = new Vector3(359.99f, 359.99f, 359.99f);
        [SerializeField] private Variable _minVar = null;
        [SerializeField] private Variable _maxVar = null;
        [SerializeField] private bool _relative = false;
        [SerializeField] private Space _space = Space.Self;
        [SerializeField] private EasingType _easingType = EasingType.Linear;
        [SerializeField] private AnimationCurve _easingCurve = null;
        [SerializeField] private Variable _easingCurveVar;

        private Transform _t1;
        private Quaternion _startRotation;
        private Quaternion _endRotation;

        #region Properties

        public Transform target
        {
            get { return _targetVar.GetComponent<Transform>(_target); }
        }

        public Vector3 min
        {
            get { return _minVar.GetValue(_min); }
        }

        public Vector3 max
        {
            get { return _maxVar.GetValue(_max); }
        }

        public bool relative
        {
            get { return _relative; }
            set { _relative = value; }
        }

        public Space space
        {
            get { return _space; }
        }

        public EasingType easingType
        {
            get { return _easingType; }
            set { _easingType = value; }
        }

        public AnimationCurve easingCurve
        {
            get { return _easingCurveVar.GetValue(_easingCurve); }
        }

        #endregion

        protected override void OnReset()
        {
            // Editor defaults: the target is this GameObject's own Transform, and the curve is a
            // straight line from (0,0) to (1,1).
            _target = this.gameObject.GetComponent<Transform>();
            _easingCurve = new AnimationCurve(
                new Keyframe(0.0f, 0.0f),
                new Keyframe(1.0f, 1.0f));
        }

        protected override void OnSetup()
        {
            _t1 = this.target;

            // Without a target the action finishes at once, and OnExecute also returns early
            // because _t1 stays null.
            if (_t1 == null)
            {
                Finish();
                return;
            }

            _startRotation = _t1.rotation;

            // A single random vector from RandomUtils.GetRandomVector3, bounded by min and max, is
            // drawn once per run and converted to a rotation.
            Quaternion target = Quaternion.Euler(RandomUtils.GetRandomVector3(this.min, this.max));

            // Multiplying the random rotation on the left turns the object about world axes, and
            // on the right about its own axes; for example, a random (0,90,0) in World space spins
            // around global up whatever the object's tilt.
            if (this.relative)
            {
                // Relative mode adds the random rotation onto the current one in the chosen space
                // instead of replacing it.
                _endRotation = this.space == Space.World ? target * _t1.rotation : _t1.rotation * target;
            }
            else
            {
                // In absolute mode the random rotation becomes the world rotation directly, and
                // the space setting is not used.
                _endRotation = target;
            }
        }

        protected override void OnExecute()
        {
            if (_t1 == null)
            {
                return;
            }

            float d = MathUtils.EaseDelta(this.elapsedUnit, this.easingType, this.easingCurve);
            // Every step slerps between the same two rotations fixed in setup, so the random pick
            // does not change mid-run.
            _t1.rotation = Quaternion.Slerp(_startRotation, _endRotation, d);
        }

        #region IDelegate implementation

        protected override void OnDelegate()
        {
            this.Skip();
        }

        #endregion
    }
}
